// Stands in for the Xamarin.Forms Android platform: Forms.Init, FormsApplicationActivity, the renderer bases and ExportRendererAttribute.
using System;
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;
using AButton = Android.Widget.Button;
using ATextView = Android.Widget.TextView;
using AListView = Android.Widget.ListView;

namespace Xamarin.Forms
{
	/// <summary>In Forms this lives in the platform assembly, not in Core.</summary>
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute (Type handler, Type target) : base (handler, target)
		{
		}
	}

	public static class Forms
	{
		public static Context Context { get; private set; }

		public static bool IsInitialized { get; private set; }

		/// <summary>Gives Forms its platform services, the system resources and the registered renderers and dependencies.</summary>
		public static void Init (Context activity, Bundle bundle)
		{
			Context = activity;
			Android.Content.Res.ResourceTable.AppAssembly = activity.GetType ().Assembly;
			if (IsInitialized)
				return;
			Device.PlatformServices = new Platform.Android.PlatformServices ();
			Device.Info = new Platform.Android.StandInDeviceInfo ();
			// The idiom is always Phone in this stub; Forms on Android chooses it from the device,
			// giving Tablet on large screens.
			Device.SetIdiom (TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResourcesProvider> ();
			Registrar.RegisterAll (new [] { typeof (ExportRendererAttribute) });
			IsInitialized = true;
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsApplicationActivity : global::Android.App.Activity
	{
		Application application;
		bool started, paused;

		protected void LoadApplication (Application application)
		{
			this.application = application;
			AndroidHost.Device.Load (this, application);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			if (!started && application != null)
				application.SendStart ();
			started = true;
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			paused = true;
			application?.SendSleep ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			if (paused)
				application?.SendResume ();
			paused = false;
		}

		/// <summary>Back goes to the page under a modal or a pushed page; on the first page it closes the app.</summary>
		public override void OnBackPressed ()
		{
			if (!AndroidHost.Device.BackPressed ())
				base.OnBackPressed ();
		}
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement newElement)
		{
			NewElement = newElement;
		}

		/// <summary>
		/// Only the new element is carried in this stub; the Forms event arguments also give
		/// OldElement.
		/// </summary>
		public TElement NewElement { get; }
	}

	public interface IVisualElementRenderer : IRegisterable, IDisposable
	{
		/// <summary>The native view a person sees: the renderer's control, or the renderer itself.</summary>
		AView View { get; }

		void SetElement (VisualElement element);
	}

	/// <summary>A renderer is an Android view group bound to one Forms element.</summary>
	public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer () : base (Forms.Context)
		{
		}

		public TElement Element { get; private set; }

		public virtual AView View => this;

		public void SetElement (VisualElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnElementPropertyChanged;
			Element = (TElement)element;
			if (Element != null)
				Element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged (new ElementChangedEventArgs<TElement> (Element));
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e)
		{
		}

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null)
				Element.PropertyChanged -= OnElementPropertyChanged;
			base.Dispose (disposing);
		}
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
	{
		public TNativeView Control { get; private set; }

		public override AView View => (AView)Control ?? this;

		protected void SetNativeControl (TNativeView control)
		{
			Control = control;
			RemoveAllViews ();
			AddView (control);
		}
	}

	/// <summary>Shows a Forms Button as an Android Button; a tap on it clicks the Forms button.</summary>
	public class ButtonRenderer : ViewRenderer<Button, AButton>
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Button> e)
		{
			if (e.NewElement != null && Control == null) {
				var button = new AButton (Context);
				button.Click += (sender, args) => ((IButtonController)Element)?.SendClicked ();
				SetNativeControl (button);
			}
			base.OnElementChanged (e);
			if (e.NewElement != null)
				UpdateText ();
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == Button.TextProperty.PropertyName || e.PropertyName == Button.TextColorProperty.PropertyName)
				UpdateText ();
		}

		void UpdateText ()
		{
			Control.Text = Element.Text ?? "";
			if (Element.TextColor != Color.Default)
				Control.SetTextColor (Element.TextColor.ToAndroid ());
		}
	}

	/// <summary>Shows a Forms Label as an Android TextView.</summary>
	public class LabelRenderer : ViewRenderer<Label, ATextView>
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl (new ATextView (Context));
			base.OnElementChanged (e);
			if (e.NewElement != null)
				UpdateText ();
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == Label.TextProperty.PropertyName || e.PropertyName == Label.FormattedTextProperty.PropertyName || e.PropertyName == Label.TextColorProperty.PropertyName)
				UpdateText ();
		}

		void UpdateText ()
		{
			Control.Text = Element.Text ?? Element.FormattedText?.ToString () ?? "";
			if (Element.TextColor != Color.Default)
				Control.SetTextColor (Element.TextColor.ToAndroid ());
		}
	}

	/// <summary>Shows a Forms ListView as an Android ListView; a subclass gives it its adapter.</summary>
	public class ListViewRenderer : ViewRenderer<ListView, AListView>
	{
		protected override void OnElementChanged (ElementChangedEventArgs<ListView> e)
		{
			// No adapter is set in this stub, whereas Forms' renderer builds one from ItemsSource;
			// here a subclass must supply it, as RUListViewRenderer does.
			if (e.NewElement != null && Control == null)
				SetNativeControl (new AListView (Context));
			base.OnElementChanged (e);
		}
	}

	public class PageRenderer : VisualElementRenderer<Page>
	{
	}

	public static class ColorExtensions
	{
		public static AColor ToAndroid (this Color self) =>
			new AColor ((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
	}
}

// Stands in for the Forms Android platform's services: Device.PlatformServices, Device.Info, system resources, and the platform that shows pages and creates their renderers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	sealed class PlatformServices : IPlatformServices
	{
		static readonly List<Timer> timers = new List<Timer> ();

		public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

		/// <summary>
		/// Always Light in this stub; Forms on Android reads the system's night mode.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread (Action action) => Looper.MainLooper.Post (_ => action (), null);

		public Ticker CreateTicker () => new StandInTicker ();

		public Assembly [] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ().Where (a => !a.IsDynamic).ToArray ();

		public string GetHash (string input) => GetMD5Hash (input);

		public string GetMD5Hash (string input) => string.Concat (MD5.HashData (Encoding.UTF8.GetBytes (input)).Select (b => b.ToString ("x2")));

		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size) {
			case NamedSize.Micro: return 10;
			case NamedSize.Small: return 12;
			case NamedSize.Medium: return 17;
			case NamedSize.Large: return 22;
			case NamedSize.Title: return 24;
			case NamedSize.Header: return 19;
			default: return 14;
			}
		}

		public Color GetNamedColor (string name) => Color.Default;

		public async Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken)
		{
			using (var client = new HttpClient ()) {
				var bytes = await client.GetByteArrayAsync (uri, cancellationToken);
				return new MemoryStream (bytes);
			}
		}

		public IIsolatedStorageFile GetUserStoreForApplication () => new IsolatedStorage ();

		public void OpenUriAction (Uri uri) => AndroidHost.Device.OpenUri (uri);

		public void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer (_ => Looper.MainLooper.Post (__ => {
				if (!callback ()) {
					timer.Dispose ();
					lock (timers)
						timers.Remove (timer);
				}
			}, null));
			lock (timers)
				timers.Add (timer);
			timer.Change (interval, interval);
		}

		public void QuitApplication () => AndroidHost.Device.CurrentActivity?.Finish ();

		/// <summary>A rough size: about 8 pixels a character, 20 a line.</summary>
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint)
		{
			var text = (view as Label)?.Text ?? (view as Button)?.Text ?? "";
			// Forms measures the native view, whereas this stub only estimates. The width is
			// capped by the constraint, or by 360 when the constraint is unbounded: 3 characters
			// give 40, 20 give 160, and 100 give 360. The height is always 20.
			var width = Math.Min (Math.Max (40, text.Length * 8), double.IsInfinity (widthConstraint) ? 360 : widthConstraint);
			return new SizeRequest (new Size (width, 20));
		}

		/// <summary>Moves animations on about sixty times a second, so TranslateTo, FadeTo and LayoutTo finish.</summary>
		sealed class StandInTicker : Ticker
		{
			Timer timer;

			protected override void EnableTimer ()
			{
				timer = new Timer (_ => Looper.MainLooper.Post (__ => SendSignals (-1), null), null, 16, 16);
			}

			protected override void DisableTimer ()
			{
				timer?.Dispose ();
				timer = null;
			}
		}

		/// <summary>A folder of the personal folder, for the image cache of Forms.</summary>
		sealed class IsolatedStorage : IIsolatedStorageFile
		{
			static string Full (string path) => Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.Personal), ".isolated", path);

			public Task CreateDirectoryAsync (string path) => Task.FromResult (Directory.CreateDirectory (Full (path)));

			public Task<bool> GetDirectoryExistsAsync (string path) => Task.FromResult (Directory.Exists (Full (path)));

			public Task<bool> GetFileExistsAsync (string path) => Task.FromResult (File.Exists (Full (path)));

			public Task<DateTimeOffset> GetLastWriteTimeAsync (string path) => Task.FromResult (new DateTimeOffset (File.GetLastWriteTimeUtc (Full (path))));

			public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access) => Task.FromResult<Stream> (File.Open (Full (path), mode, access));

			public Task<Stream> OpenFileAsync (string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream> (File.Open (Full (path), mode, access, share));
		}
	}

	/// <summary>
	/// A fixed 1080 by 1920 pixel screen at scale 3 on every device, whereas Forms reads the real
	/// display metrics.
	/// </summary>
	sealed class StandInDeviceInfo : DeviceInfo
	{
		public override Size PixelScreenSize => new Size (1080, 1920);

		public override Size ScaledScreenSize => new Size (360, 640);

		public override double ScalingFactor => 3;
	}

	public sealed class SystemResourcesProvider : ISystemResourcesProvider
	{
		/// <summary>
		/// Empty in this stub; Forms' provider fills it with the device text styles, so
		/// Device.Styles keys resolve to nothing here.
		/// </summary>
		public IResourceDictionary GetSystemResources () => new ResourceDictionary ();
	}

	/// <summary>
	/// The platform of one loaded application: shows its pages (main, pushed, modal) by enabling them, creating the
	/// registered renderer of each element in them (also of elements added later) and sending Appearing and Disappearing;
	/// shows Forms alerts as dialogs on the device.
	/// </summary>
	sealed class AppPlatform
	{
		readonly Application application;
		readonly Dictionary<Element, IVisualElementRenderer> renderers = new Dictionary<Element, IVisualElementRenderer> ();
		Page shown;

		internal AppPlatform (Context context, Application application)
		{
			this.application = application;
			MessagingCenter.Subscribe<Page, AlertArguments> (this, Page.AlertSignalName, OnAlert);
			application.ModalPushed += OnModalPushed;
			application.ModalPopped += OnModalPopped;
			application.PropertyChanged += OnApplicationPropertyChanged;
			Attach (application.MainPage);
			foreach (var modal in ModalStack)
				Attach (modal);
			Refresh ();
		}

		internal Application Application => application;

		internal IReadOnlyList<Page> ModalStack => application.MainPage?.Navigation.ModalStack.ToList () ?? new List<Page> ();

		/// <summary>The page a person sees: the top modal page, or the main page; inside a navigation page its current page.</summary>
		internal Page CurrentPage {
			get {
				var page = ModalStack.LastOrDefault () ?? application.MainPage;
				while (page is IPageContainer<Page> container && container.CurrentPage != null)
					page = container.CurrentPage;
				return page;
			}
		}

		internal IVisualElementRenderer RendererOf (Element element)
		{
			lock (renderers)
				return renderers.TryGetValue (element, out var renderer) ? renderer : null;
		}

		internal void Detach ()
		{
			MessagingCenter.Unsubscribe<Page, AlertArguments> (this, Page.AlertSignalName);
			application.ModalPushed -= OnModalPushed;
			application.ModalPopped -= OnModalPopped;
			application.PropertyChanged -= OnApplicationPropertyChanged;
		}

		/// <summary>Back on the visible root page; if it does not handle it, a modal page is closed.</summary>
		internal bool BackPressed ()
		{
			var root = ModalStack.LastOrDefault () ?? application.MainPage;
			if (root == null)
				return false;
			// Forms reports a failed pop on the UI thread's context, which the caller's thread may lack.
			var context = SynchronizationContext.Current;
			if (context == null)
				SynchronizationContext.SetSynchronizationContext (new SynchronizationContext ());
			try {
				if (root.SendBackButtonPressed ())
					return true;
			} finally {
				SynchronizationContext.SetSynchronizationContext (context);
			}
			if (ModalStack.Count == 0)
				return false;
			application.MainPage.Navigation.PopModalAsync ();
			return true;
		}

		void OnAlert (Page sender, AlertArguments arguments)
		{
			var buttons = new [] { arguments.Accept, arguments.Cancel }.Where (b => b != null).ToList ();
			AndroidHost.Device.Show (new AndroidHost.Dialog ("DisplayAlert", arguments.Title, arguments.Message, buttons,
				button => arguments.SetResult (button == arguments.Accept), arguments));
		}

		void OnModalPushed (object sender, ModalPushedEventArgs e)
		{
			Attach (e.Modal);
			Refresh ();
		}

		void OnModalPopped (object sender, ModalPoppedEventArgs e)
		{
			Refresh ();
			Detach (e.Modal);
		}

		void OnApplicationPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof (Application.MainPage)) {
				Attach (application.MainPage);
				Refresh ();
			}
		}

		void Attach (Element root)
		{
			if (root == null)
				return;
			root.DescendantAdded += OnDescendantAdded;
			root.DescendantRemoved += OnDescendantRemoved;
			foreach (var element in new [] { root }.Concat (root.Descendants ()).ToList ())
				Render (element);
		}

		void Detach (Element root)
		{
			root.DescendantAdded -= OnDescendantAdded;
			root.DescendantRemoved -= OnDescendantRemoved;
			foreach (var element in new [] { root }.Concat (root.Descendants ()).ToList ())
				Unrender (element);
		}

		void OnDescendantAdded (object sender, ElementEventArgs e) => Render (e.Element);

		void OnDescendantRemoved (object sender, ElementEventArgs e) => Unrender (e.Element);

		/// <summary>Enables the element and creates its registered renderer: SetElement, which calls OnElementChanged.</summary>
		void Render (Element element)
		{
			if (element is VisualElement visual)
				visual.IsPlatformEnabled = true;
			if (element is IPageContainer<Page>)
				element.PropertyChanged += OnContainerPropertyChanged;
			var type = Registrar.Registered.GetHandlerTypeForObject (element);
			if (type == null || !typeof (IVisualElementRenderer).IsAssignableFrom (type) || !(element is VisualElement))
				return;
			lock (renderers) {
				if (renderers.ContainsKey (element))
					return;
				renderers [element] = null;
			}
			var renderer = (IVisualElementRenderer)Activator.CreateInstance (type);
			lock (renderers)
				renderers [element] = renderer;
			renderer.SetElement ((VisualElement)element);
			renderer.View.SetAttachedToWindow (true);
		}

		void Unrender (Element element)
		{
			if (element is IPageContainer<Page>)
				element.PropertyChanged -= OnContainerPropertyChanged;
			IVisualElementRenderer renderer;
			lock (renderers) {
				if (!renderers.TryGetValue (element, out renderer))
					return;
				renderers.Remove (element);
			}
			renderer?.View.SetAttachedToWindow (false);
			renderer?.Dispose ();
		}

		void OnContainerPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentPage")
				Refresh ();
		}

		/// <summary>When the visible page changed: the old one disappears, the new one is laid out on the screen and appears.</summary>
		void Refresh ()
		{
			var page = CurrentPage;
			Page old;
			lock (renderers) {
				if (page == shown)
					return;
				old = shown;
				shown = page;
			}
			old?.SendDisappearing ();
			if (page == null)
				return;
			var root = ModalStack.LastOrDefault () ?? application.MainPage;
			var screen = Device.Info.ScaledScreenSize;
			root.Layout (new Rectangle (0, 0, screen.Width, screen.Height));
			page.SendAppearing ();
		}
	}
}

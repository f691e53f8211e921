// Stands in for Android.Views: views and view groups, touch events, animations, and the layout inflater that builds views from Resources/layout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
	/// <summary>
	/// Gone is not defined here, so android:visibility="gone" makes Enum.Parse throw in the View
	/// constructor, whereas Android hides the view.
	/// </summary>
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
	}

	public class View : Java.Lang.Object
	{
		public const int NoId = -1;

		public View (Context context)
		{
			Context = context;
		}

		/// <summary>Reads the attributes every view has: android:id, android:visibility, android:background.</summary>
		public View (Context context, IAttributeSet attrs) : this (context)
		{
			var id = AndroidAttribute (attrs, "id");
			if (id != null)
				Id = ResourceTable.Reference (id);
			var visibility = AndroidAttribute (attrs, "visibility");
			if (visibility != null)
				Visibility = (ViewStates)Enum.Parse (typeof (ViewStates), visibility, true);
			var background = AndroidAttribute (attrs, "background");
			if (background != null)
				SetBackgroundDrawable (Resources.GetDrawable (ResourceTable.Reference (background)));
		}

		internal static string AndroidAttribute (IAttributeSet attrs, string name) => attrs?.GetAttributeValue (AttributeSet.AndroidNamespace, name);

		public Context Context { get; }

		public Resources Resources => Context.Resources;

		public int Id { get; set; } = NoId;

		public ViewGroup Parent { get; internal set; }

		public ViewStates Visibility { get; set; }

		public event EventHandler Click;

		/// <summary>
		/// This body is empty, so the drawable is dropped, whereas Android makes it the view's
		/// background.
		/// </summary>
		public void SetBackgroundDrawable (Drawable drawable)
		{
		}

		/// <summary>
		/// This body is empty, so nothing runs, whereas Android starts the animation on the view.
		/// </summary>
		public void StartAnimation (Animation animation)
		{
		}

		/// <summary>A tap on the view, as a person does it.</summary>
		public virtual bool PerformClick ()
		{
			if (Click == null)
				return false;
			Click (this, EventArgs.Empty);
			return true;
		}

		public virtual bool OnTouchEvent (MotionEvent e) => false;

		internal bool IsAttachedToWindow { get; private set; }

		protected virtual void OnAttachedToWindow ()
		{
		}

		protected virtual void OnDetachedFromWindow ()
		{
		}

		/// <summary>The view goes onto the screen's window or leaves it, with its children.</summary>
		internal virtual void SetAttachedToWindow (bool attached)
		{
			if (IsAttachedToWindow == attached)
				return;
			IsAttachedToWindow = attached;
			if (attached)
				OnAttachedToWindow ();
			else
				OnDetachedFromWindow ();
		}

		public View FindViewById (int id) => Find (id);

		public T FindViewById<T> (int id) where T : View => (T)Find (id);

		/// <summary>
		/// Here NoId (-1) matches any view that was given no id, whereas Android's FindViewById
		/// answers null for NoId.
		/// </summary>
		internal virtual View Find (int id) => id == Id ? this : null;
	}

	public class ViewGroup : View
	{
		IReadOnlyList<View> children = new View [0];

		public ViewGroup (Context context) : base (context)
		{
		}

		public ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		internal IReadOnlyList<View> Children => children;

		public int ChildCount => children.Count;

		public View GetChildAt (int index) => index < children.Count ? children [index] : null;

		/// <summary>
		/// Nothing checks whether the child already has a parent, whereas Android throws
		/// IllegalStateException for such a child.
		/// </summary>
		public virtual void AddView (View child)
		{
			SetChildren (children.Concat (new [] { child }));
		}

		public void RemoveAllViews ()
		{
			SetChildren (new View [0]);
		}

		/// <summary>Replaces the children at once, so that a reader on another thread sees the old or the new list.</summary>
		internal void SetChildren (IEnumerable<View> views)
		{
			var list = views.ToList ();
			foreach (var child in list)
				child.Parent = this;
			var removed = children.Except (list).ToList ();
			children = list;
			foreach (var child in removed)
				child.SetAttachedToWindow (false);
			foreach (var child in list)
				child.SetAttachedToWindow (IsAttachedToWindow);
		}

		internal override void SetAttachedToWindow (bool attached)
		{
			base.SetAttachedToWindow (attached);
			foreach (var child in children)
				child.SetAttachedToWindow (attached);
		}

		public virtual bool OnInterceptTouchEvent (MotionEvent e) => false;

		internal override View Find (int id) => base.Find (id) ?? children.Select (c => c.Find (id)).FirstOrDefault (v => v != null);
	}

	public enum MotionEventActions
	{
		Down = 0,
		Move = 2,
	}

	public class MotionEvent : Java.Lang.Object
	{
		MotionEvent (MotionEventActions action)
		{
			Action = action;
		}

		public MotionEventActions Action { get; }

		/// <summary>
		/// Only the action is kept, and the times, coordinates and meta state are dropped, unlike
		/// Android's MotionEvent.
		/// </summary>
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent (action);
	}

	public class InflateException : Exception
	{
		public InflateException (string message, Exception inner = null) : base (message, inner)
		{
		}
	}

	/// <summary>Builds views from the app's Resources/layout/&lt;name&gt;.xml, each through its (Context, IAttributeSet) constructor.</summary>
	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		LayoutInflater (Context context)
		{
			this.context = context;
		}

		public static LayoutInflater From (Context context) => new LayoutInflater (context);

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var name = ResourceTable.NameOf ("layout", resource);
			if (name == null)
				throw new Resources.NotFoundException ($"Resource ID #0x{resource:x}");
			var file = Path.Combine (ResourceTable.AppDirectory, "Resources", "layout", name + ".xml");
			if (!File.Exists (file))
				throw new Resources.NotFoundException ($"Resource ID #0x{resource:x} ({name}) has no file Resources/layout/{name}.xml");
			var view = Create (XDocument.Load (file, LoadOptions.SetLineInfo).Root, name);
			if (root != null && attachToRoot) {
				root.AddView (view);
				return root;
			}
			return view;
		}

		View Create (XElement element, string layout)
		{
			var line = ((IXmlLineInfo)element).LineNumber;
			var type = ViewType (element.Name.LocalName);
			if (type == null)
				throw new InflateException ($"{layout}.xml line #{line}: Error inflating class {element.Name.LocalName}");
			var attributes = new AttributeSet (element.Attributes ().Where (a => !a.IsNamespaceDeclaration)
				.Select (a => (a.Name.NamespaceName, a.Name.LocalName, a.Value)));
			var constructor = type.GetConstructor (new [] { typeof (Context), typeof (IAttributeSet) });
			if (constructor == null)
				throw new InflateException ($"{layout}.xml line #{line}: Error inflating class {element.Name.LocalName}: no (Context, IAttributeSet) constructor");
			View view;
			try {
				view = (View)constructor.Invoke (new object [] { context, attributes });
			} catch (System.Reflection.TargetInvocationException e) {
				throw new InflateException ($"{layout}.xml line #{line}: Error inflating class {element.Name.LocalName}", e.InnerException);
			}
			foreach (var child in element.Elements ())
				((ViewGroup)view).AddView (Create (child, layout));
			return view;
		}

		/// <summary>A widget name (TextView) or the Java name of an app class, whose namespace Xamarin writes in lower case (pelmezo.android.MagazineListViewCell).</summary>
		static Type ViewType (string name)
		{
			if (!name.Contains ('.'))
				return typeof (View).Assembly.GetType ("Android.Widget." + name) ?? typeof (View).Assembly.GetType ("Android.Views." + name);
			var assemblies = new [] { ResourceTable.AppAssembly }.Concat (AppDomain.CurrentDomain.GetAssemblies ()).Where (a => a != null && !a.IsDynamic);
			return assemblies.SelectMany (ExportedTypes)
				.FirstOrDefault (t => typeof (View).IsAssignableFrom (t) && (t.FullName == name || (t.Namespace ?? "").ToLowerInvariant () + "." + t.Name == name));
		}

		static IEnumerable<Type> ExportedTypes (System.Reflection.Assembly assembly)
		{
			try {
				return assembly.GetExportedTypes ();
			} catch (Exception) {
				return new Type [0];
			}
		}
	}
}

namespace Android.Views.Animations
{
	public class Animation : Java.Lang.Object
	{
		public long Duration { get; set; }
	}

	public class AlphaAnimation : Animation
	{
		/// <summary>
		/// Both alpha values are ignored, whereas Android's AlphaAnimation animates from one to the
		/// other.
		/// </summary>
		public AlphaAnimation (float fromAlpha, float toAlpha)
		{
		}
	}
}

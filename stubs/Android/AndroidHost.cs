// Stands in for the Android device itself: starts activities and records what a person would see (for tests and the launcher).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;
using AListView = Android.Widget.ListView;
using ImageView = Android.Widget.ImageView;
using TextView = Android.Widget.TextView;
using CompoundButton = Android.Widget.CompoundButton;

public static class AndroidHost
{
	/// <summary>A dialog on the screen: a Forms alert ("DisplayAlert"), a native one ("AlertDialog") or a user-dialogs one ("UserDialogs").</summary>
	public sealed class Dialog
	{
		readonly Action<string> press;

		internal Dialog (string kind, string title, string message, IEnumerable<string> buttons, Action<string> press, object source)
		{
			Kind = kind;
			Title = title;
			Message = message;
			Buttons = buttons.ToList ();
			this.press = press;
			Source = source;
		}

		public string Kind { get; }
		public string Title { get; }
		public string Message { get; }
		public IReadOnlyList<string> Buttons { get; }
		public bool IsShowing { get; internal set; } = true;

		/// <summary>The button pressed, or null.</summary>
		public string Pressed { get; private set; }

		internal object Source { get; }

		/// <summary>Presses the button with that text: the dialog closes and the alert completes.</summary>
		public void Press (string button)
		{
			lock (Device.Gate) {
				if (!IsShowing)
					throw new InvalidOperationException ($"The dialog \"{Title}\" is no longer showing");
				if (!Buttons.Contains (button))
					throw new ArgumentException ($"The dialog \"{Title}\" has no button \"{button}\" (it has: {string.Join (", ", Buttons)})");
				IsShowing = false;
				Pressed = button;
			}
			Device.Run (() => press (button));
		}

		/// <summary>Presses the first button (a Forms alert's accept button, or its only one).</summary>
		public void Accept () => Press (Buttons.First ());

		/// <summary>Presses the last button (a Forms alert's cancel button, or its only one).</summary>
		public void Cancel () => Press (Buttons.Last ());

		public override string ToString () => (string.IsNullOrEmpty (Title) ? "" : Title + ": ") + $"{Message} [{string.Join (", ", Buttons)}]";
	}

	public sealed class ShownImage
	{
		internal ShownImage (ImageView view, string url, int length)
		{
			View = view;
			Url = url;
			Length = length;
		}

		public ImageView View { get; }
		public string Url { get; }
		public int Length { get; }
	}

	public static class Device
	{
		internal static readonly object Gate = new object ();
		static readonly List<Activity> activities = new List<Activity> ();
		static readonly List<Intent> intents = new List<Intent> ();
		static readonly List<Dialog> dialogs = new List<Dialog> ();
		static readonly List<Uri> openedUris = new List<Uri> ();
		static readonly List<ShownImage> images = new List<ShownImage> ();
		static AppPlatform platform;

		/// <summary>The device's language and region ("en-US" unless set), which Java.Util.Locale.Default reports.</summary>
		public static string Locale { get; set; } = "en-US";

		static List<T> Copy<T> (List<T> list)
		{
			lock (Gate)
				return list.ToList ();
		}

		/// <summary>Every activity started, in order.</summary>
		public static IReadOnlyList<Activity> Activities => Copy (activities);

		/// <summary>The activity on top: the last one started and not finished.</summary>
		public static Activity CurrentActivity => Activities.LastOrDefault (a => !a.IsFinishing);

		/// <summary>Every intent given to StartActivity, including those no activity class of the app answers (the PDF viewer's).</summary>
		public static IReadOnlyList<Intent> Intents => Copy (intents);

		public static IReadOnlyList<Dialog> Dialogs => Copy (dialogs);

		public static IReadOnlyList<Dialog> OpenDialogs => Dialogs.Where (d => d.IsShowing).ToList ();

		/// <summary>The addresses opened (Device.OpenUri), in the browser of the device.</summary>
		public static IReadOnlyList<Uri> OpenedUris => Copy (openedUris);

		/// <summary>Whether the loading indicator shows now, how many times it was shown, and its text.</summary>
		public static bool LoadingShown { get; private set; }

		public static int LoadingShownCount { get; private set; }

		public static string LoadingStatus { get; private set; }

		/// <summary>Images set on image views from an address (UrlImageViewHelper).</summary>
		public static IReadOnlyList<ShownImage> Images => Copy (images);

		public static Xamarin.Forms.Application Application => platform?.Application;

		/// <summary>The page a person sees: the top modal page or the main page (inside a navigation page, its current page).</summary>
		public static Page CurrentPage => platform?.CurrentPage;

		public static IReadOnlyList<Page> ModalStack => platform?.ModalStack ?? new List<Page> ();

		/// <summary>The renderer created for a Forms element on a page shown, or null.</summary>
		public static IVisualElementRenderer RendererOf (Element element) => platform?.RendererOf (element);

		/// <summary>The native view shown for a Forms element (its renderer's control), or null.</summary>
		public static AView NativeViewOf (Element element) => RendererOf (element)?.View;

		/// <summary>Starts the app's activity marked [Activity (MainLauncher = true)], as the launcher icon does.</summary>
		public static Activity Launch (Assembly app)
		{
			var type = app.GetTypes ().FirstOrDefault (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true)
				?? throw new InvalidOperationException ($"{app.GetName ().Name} has no activity with MainLauncher = true");
			ResourceTable.AppAssembly = app;
			// A device always has the app's personal folder.
			Environment.GetFolderPath (Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
			Run (() => StartActivity (null, new Intent (null, type) { Action = Intent.ActionMain }));
			return CurrentActivity;
		}

		/// <summary>Runs the work on the UI thread (Looper.MainLooper) and waits for it.</summary>
		public static void Run (Action action) => Android.OS.Looper.MainLooper.Run (action);

		/// <summary>Forgets everything recorded and the app shown, for the next test.</summary>
		public static void Reset () => Run (() => {
			lock (Gate) {
				foreach (var activity in activities.Where (a => !a.IsFinishing).ToList ())
					activity.Finish ();
				activities.Clear ();
				intents.Clear ();
				dialogs.Clear ();
				openedUris.Clear ();
				images.Clear ();
				LoadingShown = false;
				LoadingShownCount = 0;
				LoadingStatus = null;
				Locale = "en-US";
				platform?.Detach ();
				platform = null;
			}
		});

		/// <summary>The back key.</summary>
		public static void PressBack () => Run (() => CurrentActivity?.OnBackPressed ());

		/// <summary>The home key: the app goes to the background (its Application gets OnSleep).</summary>
		public static void Pause () => Run (() => CurrentActivity?.Pause ());

		/// <summary>Back to the app (its Application gets OnResume).</summary>
		public static void Resume () => Run (() => CurrentActivity?.Resume ());

		/// <summary>A tap on a button (through its native view when it has one), a toolbar item, or a view with tap gestures.</summary>
		public static void Tap (Element element) => Run (() => {
			switch (element) {
			case Button button:
				if (!(NativeViewOf (button)?.PerformClick () ?? false))
					((IButtonController)button).SendClicked ();
				break;
			case MenuItem item:
				((IMenuItemController)item).Activate ();
				break;
			case View view:
				foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer> ().ToList ())
					tap.SendTapped (view);
				break;
			}
		});

		/// <summary>A tap on a row of a Forms list: on its native list if it has one, else on the Forms list.</summary>
		public static void TapRow (Xamarin.Forms.ListView list, int index) => Run (() => {
			if (NativeViewOf (list) is AListView native)
				native.PerformItemClick (native.Rows [index], index + native.HeaderViewsCount, index);
			else
				((IListViewController)list).NotifyRowTapped (index, null);
		});

		/// <summary>Waits until the condition holds (true) or the time is up (false).</summary>
		public static bool WaitFor (Func<bool> condition, int timeoutMilliseconds = 10000)
		{
			var until = DateTime.UtcNow.AddMilliseconds (timeoutMilliseconds);
			while (!Android.OS.Looper.MainLooper.Run (condition)) {
				if (DateTime.UtcNow > until)
					return false;
				Thread.Sleep (20);
			}
			return true;
		}

		/// <summary>The first dialog showing, once one shows; null if none shows in time.</summary>
		public static Dialog WaitForDialog (int timeoutMilliseconds = 10000)
		{
			WaitFor (() => OpenDialogs.Count > 0, timeoutMilliseconds);
			return OpenDialogs.FirstOrDefault ();
		}

		/// <summary>What the screen shows, in text: the page's title, toolbar items, texts of labels and buttons, list rows, dialogs.</summary>
		public static string DescribeScreen ()
		{
			if (CurrentPage == null)
				return "(nothing shown)";
			var text = new StringBuilder (DescribePage (CurrentPage));
			foreach (var dialog in OpenDialogs)
				text.AppendLine ($"dialog {dialog}");
			return text.ToString ();
		}

		/// <summary>What a page shows, in text (for a navigation page, its current page).</summary>
		public static string DescribePage (Page page)
		{
			while (page is IPageContainer<Page> container && container.CurrentPage != null)
				page = container.CurrentPage;
			var text = new StringBuilder ();
			text.AppendLine ($"page {page.GetType ().Name}" + (string.IsNullOrEmpty (page.Title) ? "" : $" \"{page.Title}\""));
			var toolbar = page.ToolbarItems.Concat ((page.Parent as Page)?.ToolbarItems ?? Enumerable.Empty<ToolbarItem> ());
			foreach (var item in toolbar)
				text.AppendLine ($"  toolbar item \"{item.Text}\"");
			foreach (var element in page.Descendants ().OfType<VisualElement> ().Where (IsShown)) {
				switch (element) {
				case Button button:
					text.AppendLine ($"  button \"{button.Text}\"" + (button.IsEnabled ? "" : " (disabled)"));
					break;
				case Label label when !string.IsNullOrEmpty (label.Text ?? label.FormattedText?.ToString ()):
					text.AppendLine ($"  label \"{label.Text ?? label.FormattedText.ToString ()}\"");
					break;
				case Entry entry:
					text.AppendLine ($"  entry \"{entry.Text ?? entry.Placeholder}\"");
					break;
				case Xamarin.Forms.ListView list:
					foreach (var row in Rows (list))
						text.AppendLine ($"  {row}");
					break;
				}
			}
			return text.ToString ();
		}

		static bool IsShown (VisualElement element)
		{
			for (Element e = element; e != null; e = e.Parent)
				if (e is VisualElement visual && !visual.IsVisible)
					return false;
			return true;
		}

		static IEnumerable<string> Rows (Xamarin.Forms.ListView list)
		{
			if (NativeViewOf (list) is AListView native)
				return Enumerable.Range (0, native.ChildCount).Select (i => (i < native.HeaderViewsCount ? "header " : "row ") + string.Join (" | ", Texts (native.GetChildAt (i))));
			var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
			return Enumerable.Range (0, items.Count).Select (i => items [i]).Select (cell => "row " + (
				cell is TextCell textCell ? textCell.Text
				: cell is ViewCell viewCell ? string.Join (" | ", viewCell.View.Descendants ().OfType<Label> ().Select (l => l.Text))
				: cell.BindingContext?.ToString ()));
		}

		static IEnumerable<string> Texts (AView view)
		{
			if (view.Visibility != Android.Views.ViewStates.Visible)
				yield break;
			if (view is ImageView image && image.Drawable != null)
				yield return $"[{System.IO.Path.GetFileName (image.Drawable.Name)}]";
			if (view is TextView textView && textView.Text != "")
				yield return textView.Text + (view is CompoundButton compound && compound.Checked ? " (checked)" : "");
			if (view is AViewGroup group)
				for (int i = 0; i < group.ChildCount; i++)
					foreach (var text in Texts (group.GetChildAt (i)))
						yield return text;
		}

		internal static void StartActivity (Context from, Intent intent)
		{
			lock (Gate)
				intents.Add (intent);
			if (intent.ActivityType == null)
				return; // an app of the device (the PDF viewer, the browser) answers it
			if (!typeof (Activity).IsAssignableFrom (intent.ActivityType))
				throw new InvalidOperationException ($"No activity {intent.ActivityType.FullName}");
			var activity = (Activity)Activator.CreateInstance (intent.ActivityType);
			activity.Intent = intent;
			lock (Gate)
				activities.Add (activity);
			activity.Create (null);
		}

		internal static void Load (Activity activity, Xamarin.Forms.Application application)
		{
			platform?.Detach ();
			platform = new AppPlatform (activity, application);
		}

		internal static bool BackPressed () => platform != null && platform.BackPressed ();

		internal static void Show (Dialog dialog)
		{
			lock (Gate)
				dialogs.Add (dialog);
		}

		internal static void Dismissed (object source)
		{
			lock (Gate)
				foreach (var dialog in dialogs.Where (d => d.Source == source))
					dialog.IsShowing = false;
		}

		internal static void OpenUri (Uri uri)
		{
			lock (Gate)
				openedUris.Add (uri);
		}

		internal static void Loading (bool shown, string status)
		{
			lock (Gate) {
				if (shown && !LoadingShown)
					LoadingShownCount++;
				LoadingShown = shown;
				LoadingStatus = status;
			}
		}

		internal static void ImageShown (ImageView view, string url, int length)
		{
			lock (Gate)
				images.Add (new ShownImage (view, url, length));
		}
	}
}

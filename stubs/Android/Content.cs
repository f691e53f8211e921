// Stands in for Android.Content, Android.OS, Android.Net, Android.Util and Android.Runtime: contexts, intents, bundles, attribute sets.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		AssetManager assets;
		Resources resources;

		public AssetManager Assets => assets ?? (assets = new AssetManager ());

		public Resources Resources => resources ?? (resources = new Resources ());

		/// <summary>
		/// A new theme is made on every read in this stub, unlike Android, where a context keeps
		/// and returns the same theme.
		/// </summary>
		public Resources.Theme Theme => new Resources.Theme (Resources);

		public virtual void StartActivity (Intent intent)
		{
			AndroidHost.Device.StartActivity (this, intent);
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		NoHistory = 0x40000000,
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";

		readonly Dictionary<string, object> extras = new Dictionary<string, object> ();

		public Intent (string action)
		{
			Action = action;
		}

		/// <summary>
		/// The package context is ignored here and only the activity class is kept, unlike Android,
		/// which builds the intent's component from the context's package and the class.
		/// </summary>
		public Intent (Context packageContext, Type type)
		{
			ActivityType = type;
		}

		public string Action { get; set; }

		/// <summary>The activity class the intent names, or null for an intent any app may answer.</summary>
		public Type ActivityType { get; }

		public Android.Net.Uri Data { get; private set; }

		public string Type { get; private set; }

		public Intent PutExtra (string name, string value)
		{
			extras [name] = value;
			return this;
		}

		public Intent PutExtra (string name, bool value)
		{
			extras [name] = value;
			return this;
		}

		public string GetStringExtra (string name) => extras.TryGetValue (name, out var value) ? value as string : null;

		public bool GetBooleanExtra (string name, bool defaultValue) => extras.TryGetValue (name, out var value) && value is bool b ? b : defaultValue;

		public Intent SetDataAndType (Android.Net.Uri data, string type)
		{
			Data = data;
			Type = type;
			return this;
		}

		/// <summary>
		/// The flags are ignored and the intent is returned unchanged in this stub, unlike Android,
		/// where SetFlags replaces the intent's flags.
		/// </summary>
		public Intent SetFlags (ActivityFlags flags) => this;

		public override string ToString () => ActivityType != null ? ActivityType.FullName : $"{Action} {Data} {Type}".Trim ();
	}

	public interface IDialogInterface
	{
	}

	public interface IDialogInterfaceOnClickListener
	{
		void OnClick (IDialogInterface dialog, int which);
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation
	{
		Portrait = 1,
	}
}

namespace Android.OS
{
	/// <summary>Saved state; the stand-in never saves any, so activities always get null.</summary>
	public class Bundle : Java.Lang.Object
	{
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;

		Uri (string text, string path)
		{
			this.text = text;
			Path = path;
		}

		public string Path { get; }

		public static Uri FromFile (Java.IO.File file) => new Uri (new System.Uri (file.AbsolutePath).AbsoluteUri, file.AbsolutePath);

		public override string ToString () => text;
	}
}

namespace Android.Util
{
	/// <summary>The attributes of one layout element.</summary>
	public interface IAttributeSet
	{
		int AttributeCount { get; }

		string GetAttributeName (int index);

		string GetAttributeNamespace (int index);

		string GetAttributeValue (int index);

		string GetAttributeValue (string namespaceUri, string name);
	}

	/// <summary>
	/// An attribute set, as the inflater builds from a layout element, or as a caller writes it:
	/// new AttributeSet (("app:text_font_name", "DroidSans"), ("android:id", "@+id/TitleTextView")).
	/// The prefix "android" is Android's namespace, any other prefix the app's own (res-auto).
	/// </summary>
	public class AttributeSet : IAttributeSet
	{
		public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
		public const string AppNamespace = "http://schemas.android.com/apk/res-auto";

		readonly List<(string Namespace, string Name, string Value)> attributes;

		public AttributeSet (params (string Name, string Value)[] attributes)
		{
			this.attributes = attributes.Select (a => {
				var colon = a.Name.IndexOf (':');
				var prefix = colon < 0 ? "" : a.Name.Substring (0, colon);
				return (prefix == "android" ? AndroidNamespace : prefix == "" ? "" : AppNamespace, a.Name.Substring (colon + 1), a.Value);
			}).ToList ();
		}

		internal AttributeSet (IEnumerable<(string Namespace, string Name, string Value)> attributes)
		{
			this.attributes = attributes.ToList ();
		}

		public int AttributeCount => attributes.Count;

		public string GetAttributeName (int index) => attributes [index].Name;

		public string GetAttributeNamespace (int index) => attributes [index].Namespace;

		public string GetAttributeValue (int index) => attributes [index].Value;

		public string GetAttributeValue (string namespaceUri, string name) =>
			attributes.Where (a => a.Namespace == namespaceUri && a.Name == name).Select (a => a.Value).FirstOrDefault ();
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }

		public int HeightPixels { get; set; }

		public float Density { get; set; }
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		static bool updated;

		/// <summary>Has the app's Resource class hand its ids to the libraries' Resource classes, once.</summary>
		public static void UpdateIdValues ()
		{
			if (updated)
				return;
			var resource = ResourceTable.AppResourceClass;
			if (resource == null)
				return;
			updated = true;
			resource.GetMethod ("UpdateIdValues")?.Invoke (null, null);
		}
	}
}

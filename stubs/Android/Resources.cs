// Stands in for Android.Content.Res: the app's resources (ids from its Resource class, files from its output folder), assets and styled attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
	/// <summary>The app's compiled resource ids, read from its Resource class, and its files, read from its output folder.</summary>
	static class ResourceTable
	{
		static Assembly appAssembly;

		internal static Assembly AppAssembly {
			get {
				return appAssembly ?? (appAssembly = AppDomain.CurrentDomain.GetAssemblies ()
					.FirstOrDefault (a => !a.IsDynamic && a.GetName ().Name != "Android" && SafeTypes (a).Any (t => t.GetCustomAttribute<App.ActivityAttribute> () != null)));
			}
			set { appAssembly = value; }
		}

		static IEnumerable<Type> SafeTypes (Assembly assembly)
		{
			try {
				return assembly.GetTypes ();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null);
			}
		}

		internal static Type AppResourceClass => AppAssembly?.GetType (AppAssembly.GetName ().Name + ".Resource");

		internal static string AppDirectory {
			get {
				var location = AppAssembly?.Location;
				return string.IsNullOrEmpty (location) ? AppContext.BaseDirectory : Path.GetDirectoryName (location);
			}
		}

		static readonly Dictionary<string, string> kinds = new Dictionary<string, string> {
			{ "id", "Id" }, { "layout", "Layout" }, { "drawable", "Drawable" }, { "attr", "Attribute" }, { "string", "String" }, { "color", "Color" },
		};

		static IEnumerable<FieldInfo> Fields (string kind)
		{
			var nested = AppResourceClass?.GetNestedType (kinds [kind]);
			return nested == null ? Enumerable.Empty<FieldInfo> () : nested.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int));
		}

		internal static int? IdOf (string kind, string name) => Fields (kind).Where (f => f.Name == name).Select (f => (int?)(int)f.GetValue (null)).FirstOrDefault ();

		internal static string NameOf (string kind, int id) => Fields (kind).Where (f => (int)f.GetValue (null) == id).Select (f => f.Name).FirstOrDefault ();

		/// <summary>Reads a reference such as "@+id/TitleTextView" or "@drawable/check" as its id; fails like aapt on an unknown name.</summary>
		internal static int Reference (string value)
		{
			var parts = value.TrimStart ('@').Replace ("+", "").Split ('/');
			var id = IdOf (parts [0], parts [1]);
			if (id == null)
				throw new Resources.NotFoundException ($"No resource found that matches the given name ({value})");
			return id.Value;
		}
	}

	public class Resources : Java.Lang.Object
	{
		public class NotFoundException : Exception
		{
			public NotFoundException (string message) : base (message)
			{
			}
		}

		/// <summary>A phone of 1080 by 1920 pixels at density 3, so 360 by 640 density-independent pixels.</summary>
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3 };

		/// <summary>The drawable with that id; fails as on Android when the id is unknown or no file under Resources/drawable has its name.</summary>
		public Drawable GetDrawable (int id)
		{
			var name = ResourceTable.NameOf ("drawable", id);
			if (name == null)
				throw new NotFoundException ($"Resource ID #0x{id:x}");
			var folder = new DirectoryInfo (Path.Combine (ResourceTable.AppDirectory, "Resources"));
			var file = folder.Exists ? folder.GetDirectories ("drawable*").SelectMany (d => d.GetFiles ()).FirstOrDefault (f => Path.GetFileNameWithoutExtension (f.Name) == name) : null;
			if (file == null)
				throw new NotFoundException ($"Resource ID #0x{id:x} ({name}) has no file under Resources/drawable");
			return new Drawable (name);
		}

		public class Theme : Java.Lang.Object
		{
			internal Theme (Resources resources)
			{
			}

			/// <summary>
			/// The attributes of the set that the styleable lists: custom attributes (any namespace but Android's)
			/// are matched by name against the app's Resource.Attribute ids, and then by id against the styleable.
			/// </summary>
			public TypedArray ObtainStyledAttributes (IAttributeSet set, int [] attrs, int defStyleAttr, int defStyleRes)
			{
				var values = new SortedDictionary<int, string> ();
				for (int i = 0; set != null && i < set.AttributeCount; i++) {
					if (set.GetAttributeNamespace (i) == AttributeSet.AndroidNamespace)
						continue;
					var id = ResourceTable.IdOf ("attr", set.GetAttributeName (i));
					var index = id == null ? -1 : Array.IndexOf (attrs, id.Value);
					if (index >= 0)
						values [index] = set.GetAttributeValue (i);
				}
				return new TypedArray (values);
			}
		}
	}

	public class TypedArray : Java.Lang.Object
	{
		readonly SortedDictionary<int, string> values;

		internal TypedArray (SortedDictionary<int, string> values)
		{
			this.values = values;
		}

		public bool Recycled { get; private set; }

		public int IndexCount => values.Count;

		public int GetIndex (int at) => values.Keys.ElementAt (at);

		public string GetString (int index) => values.TryGetValue (index, out var value) ? value : null;

		public int GetInt (int index, int defValue) => values.TryGetValue (index, out var value) ? int.Parse (value, CultureInfo.InvariantCulture) : defValue;

		public Android.Graphics.Color GetColor (int index, int defValue) => new Android.Graphics.Color (values.TryGetValue (index, out var value) ? Android.Graphics.Color.ParseArgb (value) : defValue);

		public void Recycle ()
		{
			if (Recycled)
				throw new Java.Lang.RuntimeException ("TypedArray recycled twice");
			Recycled = true;
		}
	}

	/// <summary>The app's Assets folder, next to its assembly.</summary>
	public class AssetManager : Java.Lang.Object
	{
		/// <summary>The asset's bytes; a missing asset throws, as Android's AssetManager does.</summary>
		internal byte [] Read (string path)
		{
			var file = Path.Combine (ResourceTable.AppDirectory, "Assets", path);
			if (!File.Exists (file))
				throw new FileNotFoundException (path);
			return File.ReadAllBytes (file);
		}
	}
}

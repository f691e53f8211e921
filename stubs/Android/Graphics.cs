// Stands in for Android.Graphics: colours, typefaces loaded from the app's assets, bitmaps and drawables.
using System;
using System.Globalization;
using System.IO;
using Android.Content.Res;

namespace Android.Graphics
{
	public struct Color
	{
		public Color (int argb)
		{
			A = (byte)(argb >> 24);
			R = (byte)(argb >> 16);
			G = (byte)(argb >> 8);
			B = (byte)argb;
		}

		public Color (byte r, byte g, byte b, byte a)
		{
			A = a;
			R = r;
			G = g;
			B = b;
		}

		public byte A { get; }
		public byte R { get; }
		public byte G { get; }
		public byte B { get; }

		public int ToArgb () => A << 24 | R << 16 | G << 8 | B;

		public static explicit operator int (Color color) => color.ToArgb ();

		public static Color Black => new Color (unchecked ((int)0xFF000000));
		public static Color Gray => new Color (unchecked ((int)0xFF888888));

		/// <summary>Reads "#RRGGBB" or "#AARRGGBB", as Android's Color.parseColor.</summary>
		public static int ParseArgb (string text)
		{
			var hex = text.TrimStart ('#');
			var value = uint.Parse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			if (hex.Length == 6)
				value |= 0xFF000000;
			else if (hex.Length != 8)
				throw new ArgumentException ("Unknown color " + text);
			return unchecked ((int)value);
		}

		public override string ToString () => $"#{ToArgb ():X8}";
	}

	public enum TypefaceStyle
	{
		Normal = 0,
	}

	public class Typeface : Java.Lang.Object
	{
		Typeface (string assetPath)
		{
			AssetPath = assetPath;
		}

		/// <summary>The asset the font was loaded from (stand-in only: what the screen's text is drawn with).</summary>
		public string AssetPath { get; }

		/// <summary>Reads the font from the app's Assets folder; a missing asset throws as on Android.</summary>
		public static Typeface CreateFromAsset (AssetManager mgr, string path)
		{
			try {
				mgr.Read (path);
				return new Typeface (path);
			} catch (FileNotFoundException) {
				throw new Java.Lang.RuntimeException ("Font asset not found " + path);
			}
		}

		public override string ToString () => AssetPath;
	}

	public class Bitmap : Java.Lang.Object
	{
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		internal Drawable (string name)
		{
			Name = name;
		}

		/// <summary>The resource name, or the address the image came from.</summary>
		public string Name { get; }

		public void SetBounds (int left, int top, int right, int bottom)
		{
		}

		public override string ToString () => Name;
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable (string source) : base (source)
		{
		}
	}
}

// Stands in for Android.Widget: the widgets the app's layouts and renderers use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context)
		{
		}

		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}
	}

	public class TextView : View
	{
		public TextView (Context context) : base (context)
		{
		}

		/// <summary>Reads android:text and android:textSize.</summary>
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Text = AndroidAttribute (attrs, "text") ?? "";
			var size = AndroidAttribute (attrs, "textSize");
			if (size != null)
				TextSize = float.Parse (size.TrimEnd ('s', 'p', 'd'), CultureInfo.InvariantCulture);
		}

		public string Text { get; set; } = "";

		/// <summary>In scaled pixels, as Android's TextSize property.</summary>
		public float TextSize { get; set; } = 14;

		public Typeface Typeface { get; private set; }

		public Color CurrentTextColor { get; private set; } = Color.Black;

		/// <summary>
		/// The style argument is ignored and only the typeface is kept, whereas Android also
		/// applies the bold or italic style.
		/// </summary>
		public void SetTypeface (Typeface tf, TypefaceStyle style)
		{
			Typeface = tf;
		}

		public void SetTextColor (Color color)
		{
			CurrentTextColor = color;
		}

		/// <summary>
		/// This body is empty, so the drawables are neither kept nor shown, unlike Android.
		/// </summary>
		public void SetCompoundDrawablesRelative (Drawable start, Drawable top, Drawable end, Drawable bottom)
		{
		}

		/// <summary>
		/// This returns the text, whereas Android's View.toString gives the class name, hash and
		/// view details.
		/// </summary>
		public override string ToString () => Text;
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context)
		{
		}

		public Button (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}
	}

	public class EditText : TextView
	{
		public EditText (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}
	}

	public class CompoundButton : Button
	{
		public CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Checked = AndroidAttribute (attrs, "checked") == "true";
		}

		public bool Checked { get; set; }
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		/// <summary>A tap checks the button (never unchecks it); inside a RadioGroup the group checks it.</summary>
		public override bool PerformClick ()
		{
			if (!Checked) {
				if (Parent is RadioGroup group)
					group.Check (Id);
				else
					Checked = true;
			}
			base.PerformClick ();
			return true;
		}
	}

	public class RadioGroup : LinearLayout
	{
		public interface IOnCheckedChangeListener
		{
			void OnCheckedChanged (RadioGroup group, int checkedId);
		}

		IOnCheckedChangeListener listener;

		public RadioGroup (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public int CheckedRadioButtonId { get; private set; } = NoId;

		IEnumerable<RadioButton> Buttons => Enumerable.Range (0, ChildCount).Select (GetChildAt).OfType<RadioButton> ();

		public override void AddView (View child)
		{
			base.AddView (child);
			if (child is RadioButton button && button.Checked) {
				foreach (var other in Buttons.Where (b => b != button))
					other.Checked = false;
				CheckedRadioButtonId = button.Id;
			}
		}

		public void SetOnCheckedChangeListener (IOnCheckedChangeListener listener)
		{
			this.listener = listener;
		}

		/// <summary>Checks the button with that id and unchecks the others (-1 clears the group), then tells the listener.</summary>
		public void Check (int id)
		{
			if (id == CheckedRadioButtonId)
				return;
			foreach (var button in Buttons)
				button.Checked = button.Id == id;
			CheckedRadioButtonId = id;
			listener?.OnCheckedChanged (this, id);
		}
	}

	public class ImageView : View
	{
		/// <summary>Reads android:src, which must name a drawable that exists.</summary>
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			var src = AndroidAttribute (attrs, "src");
			if (src != null)
				SetImageResource (ResourceTable.Reference (src));
		}

		public Drawable Drawable { get; private set; }

		public void SetImageDrawable (Drawable drawable)
		{
			Drawable = drawable;
		}

		public void SetImageResource (int resId)
		{
			Drawable = Resources.GetDrawable (resId);
		}
	}

	public class ScrollView : ViewGroup
	{
		public ScrollView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		/// <summary>A scroll view takes every touch that reaches it (it scrolls with it).</summary>
		public override bool OnTouchEvent (MotionEvent e) => true;

		/// <summary>A scroll view takes a drag over from its children.</summary>
		public override bool OnInterceptTouchEvent (MotionEvent e) => e.Action == MotionEventActions.Move;
	}

	public abstract class BaseAdapter : Java.Lang.Object
	{
		internal event EventHandler Changed;

		public abstract int Count { get; }

		public abstract long GetItemId (int position);

		public abstract View GetView (int position, View convertView, ViewGroup parent);

		public void NotifyDataSetChanged ()
		{
			Changed?.Invoke (this, EventArgs.Empty);
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this [int position] { get; }
	}

	public class AdapterView : ViewGroup
	{
		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (int position)
			{
				Position = position;
			}

			public int Position { get; }
		}

		public AdapterView (Context context) : base (context)
		{
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;

		/// <summary>A tap on the row at that position (header rows count, as on Android).</summary>
		public bool PerformItemClick (View view, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick (this, new ItemClickEventArgs (position));
			return true;
		}
	}

	/// <summary>A list of header views, then one row per adapter item; every row is built (no scrolling window).</summary>
	public class ListView : AdapterView
	{
		readonly List<View> headers = new List<View> ();
		BaseAdapter adapter;

		public ListView (Context context) : base (context)
		{
		}

		public int HeaderViewsCount => headers.Count;

		public void AddHeaderView (View view)
		{
			headers.Add (view);
			Refresh ();
		}

		public BaseAdapter Adapter {
			get { return adapter; }
			set {
				if (adapter != null)
					adapter.Changed -= AdapterChanged;
				adapter = value;
				if (adapter != null)
					adapter.Changed += AdapterChanged;
				Refresh ();
			}
		}

		/// <summary>The item rows, after the headers.</summary>
		public IReadOnlyList<View> Rows => Children.Skip (HeaderViewsCount).ToList ();

		void AdapterChanged (object sender, EventArgs e)
		{
			Refresh ();
		}

		void Refresh ()
		{
			lock (headers) {
				var old = Rows;
				var rows = Enumerable.Range (0, adapter?.Count ?? 0).Select (i => adapter.GetView (i, i < old.Count ? old [i] : null, this)).ToList ();
				SetChildren (headers.Concat (rows));
			}
		}
	}
}

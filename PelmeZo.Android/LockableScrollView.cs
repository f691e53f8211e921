/*
 * A ScrollView whose scrolling can be switched off through ScrollingEnabled; the constructor turns
 * it on.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using PelmeZo;
using PelmeZo.Android;

namespace PelmeZo.Android
{
	public class LockableScrollView : ScrollView
	{
		public bool ScrollingEnabled = false;

		public LockableScrollView(Context context, IAttributeSet attrs) : base (context, attrs)
		{
			ScrollingEnabled = true;
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			switch (e.Action)
			{
			case MotionEventActions.Down:
				// Refusing the down event means this view gets none of the gesture's later moves,
				// so it cannot scroll.
				return ScrollingEnabled && base.OnTouchEvent(e);
			default:
				return base.OnTouchEvent(e);
			}

		}

		public override bool OnInterceptTouchEvent(MotionEvent e)
		{
			// Not intercepting leaves touches with the child views.
			if (!ScrollingEnabled)
				return false;
			return base.OnInterceptTouchEvent(e);
		}

	}
}

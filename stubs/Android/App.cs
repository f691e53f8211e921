// Stands in for Android.App: activities, their attribute, and alert dialogs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Theme { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
	}

	public enum Result
	{
		Canceled = 0,
	}

	public class Activity : Context
	{
		public Intent Intent { get; set; }

		public bool IsFinishing { get; private set; }

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart ()
		{
		}

		protected virtual void OnResume ()
		{
		}

		protected virtual void OnPause ()
		{
		}

		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
		}

		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		public virtual void Finish ()
		{
			IsFinishing = true;
		}

		/// <summary>
		/// This stub always posts the action to the main looper, even on the UI thread; Android's
		/// RunOnUiThread runs it at once there.
		/// </summary>
		public void RunOnUiThread (Action action)
		{
			Looper.MainLooper.Post (_ => action (), null);
		}

		internal void Create (Bundle bundle)
		{
			OnCreate (bundle);
			OnStart ();
			OnResume ();
		}

		internal void Pause ()
		{
			OnPause ();
		}

		internal void Resume ()
		{
			OnResume ();
		}
	}

	public class AlertDialog : Java.Lang.Object, IDialogInterface
	{
		public const int ButtonNeutral = -3;

		readonly Builder builder;

		AlertDialog (Builder builder)
		{
			this.builder = builder;
		}

		public void Dismiss ()
		{
			AndroidHost.Device.Dismissed (this);
		}

		internal void Click (string text)
		{
			Dismiss ();
			builder.Neutral.Listener?.OnClick (this, ButtonNeutral);
		}

		public class Builder : Java.Lang.Object
		{
			public Builder (Context context)
			{
			}

			internal string Title { get; private set; }
			internal string Message { get; private set; }
			internal (string Text, IDialogInterfaceOnClickListener Listener) Neutral { get; private set; }

			public Builder SetTitle (string title)
			{
				Title = title;
				return this;
			}

			public Builder SetMessage (string message)
			{
				Message = message;
				return this;
			}

			/// <summary>
			/// The argument is ignored in this stub; Android's builder records whether the dialog
			/// can be cancelled.
			/// </summary>
			public Builder SetCancelable (bool cancelable) => this;

			public Builder SetNeutralButton (string text, IDialogInterfaceOnClickListener listener)
			{
				Neutral = (text, listener);
				return this;
			}

			public AlertDialog Show ()
			{
				var dialog = new AlertDialog (this);
				var buttons = new List<string> ();
				if (Neutral.Text != null)
					buttons.Add (Neutral.Text);
				AndroidHost.Device.Show (new AndroidHost.Dialog ("AlertDialog", Title, Message, buttons, dialog.Click, dialog));
				return dialog;
			}
		}
	}
}

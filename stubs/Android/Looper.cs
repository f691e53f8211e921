// Stands in for Android's main looper: the one UI thread that runs the app's work, in order.
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.OS
{
	public sealed class Looper : SynchronizationContext
	{
		public static readonly Looper MainLooper = new Looper ();

		readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
		readonly Thread thread;
		Exception crash;

		Looper ()
		{
			thread = new Thread (Loop) { IsBackground = true, Name = "main" };
			thread.Start ();
		}

		public bool IsCurrentThread => Thread.CurrentThread == thread;

		void Loop ()
		{
			SetSynchronizationContext (this);
			foreach (var work in queue.GetConsumingEnumerable ()) {
				try {
					work ();
				} catch (Exception e) {
					// The app crashed: the next caller from outside hears of it.
					crash = crash ?? e;
				}
			}
		}

		public override void Post (SendOrPostCallback d, object state) => queue.Add (() => d (state));

		/// <summary>Runs the work on the UI thread and waits for it; a crash of the app comes out here.</summary>
		public override void Send (SendOrPostCallback d, object state)
		{
			if (IsCurrentThread) {
				d (state);
				return;
			}
			Exception error = null;
			using (var done = new ManualResetEventSlim ()) {
				queue.Add (() => {
					try {
						d (state);
					} catch (Exception e) {
						error = e;
					} finally {
						done.Set ();
					}
				});
				done.Wait ();
			}
			error = error ?? Interlocked.Exchange (ref crash, null);
			if (error != null)
				ExceptionDispatchInfo.Capture (error).Throw ();
		}

		public void Run (Action action) => Send (_ => action (), null);

		public T Run<T> (Func<T> function)
		{
			T result = default;
			Send (_ => result = function (), null);
			return result;
		}
	}
}

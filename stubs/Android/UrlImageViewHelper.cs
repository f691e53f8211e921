// Stands in for Koush's UrlImageViewHelper: fetches an image over HTTP for real and sets it on an ImageView.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Koush
{
	public interface IUrlImageViewCallback
	{
		void OnLoaded (ImageView imageView, Bitmap loadedBitmap, string url, bool loadedFromCache);
	}

	public static class UrlImageViewHelper
	{
		static readonly HttpClient client = new HttpClient ();
		static readonly Dictionary<string, (byte [] Bytes, DateTime Until)> cache = new Dictionary<string, (byte [], DateTime)> ();

		/// <summary>Shows the placeholder at once, then the image from the address (or from the cache while it is fresh), then calls back.</summary>
		public static void SetUrlDrawable (ImageView imageView, string url, int defaultResource, long cacheDurationMs, IUrlImageViewCallback callback)
		{
			imageView.SetImageResource (defaultResource);
			Task.Run (async () => {
				bool fromCache;
				byte [] bytes;
				lock (cache)
					fromCache = cache.TryGetValue (url, out var entry) && entry.Until > DateTime.UtcNow;
				if (fromCache) {
					lock (cache)
						bytes = cache [url].Bytes;
				} else {
					try {
						bytes = await client.GetByteArrayAsync (url);
					} catch (Exception) {
						return; // the placeholder stays, as with the real helper
					}
					lock (cache)
						cache [url] = (bytes, DateTime.UtcNow.AddMilliseconds (cacheDurationMs));
				}
				var bitmap = new Bitmap ();
				Android.OS.Looper.MainLooper.Post (_ => {
					imageView.SetImageDrawable (new BitmapDrawable (url));
					AndroidHost.Device.ImageShown (imageView, url, bytes.Length);
					callback?.OnLoaded (imageView, bitmap, url, fromCache);
				}, null);
			});
		}
	}
}

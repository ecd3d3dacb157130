/*
 * Checks that .NET objects handed to the Java side get called back across the bridge: an image
 * callback that throws, a callback that supplies request headers, a downloader written in C#, a
 * subclass of the bound file downloader, and the downloader callback with its completion runnable.
 * Tests that change the helper's static RequestPropertiesCallback or Downloaders list put it back
 * in finally, so later tests see the defaults.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Widget;
using Org.Apache.Http;
using Ralvaria;
using Xunit;

namespace UrlImageViewHelperTests
{
	/// <summary>Managed objects that Java calls: callbacks, request headers, downloaders, runnables.</summary>
	public class ManagedTests : IDisposable
	{
		readonly ImageServer server = new ();

		public void Dispose ()
		{
			server.Dispose ();
		}

		class Failing : Java.Lang.Object, IUrlImageViewCallback
		{
			public void OnLoaded (ImageView view, Android.Graphics.Bitmap bitmap, string url, bool fromCache)
			{
				// This exception must reach the SetUrlDrawable caller as a Java Throwable that
				// keeps the message.
				throw new InvalidOperationException ("refused by C#");
			}
		}

		class Headers : Java.Lang.Object, UrlImageViewHelper.IRequestPropertiesCallback
		{
			public IList<INameValuePair> Pairs;

			public IList<INameValuePair> GetHeadersForRequest (Context context, string url)
			{
				// Pairs may be null; the test then expects no X-Token header on the request.
				return Pairs;
			}
		}

		/// <summary>Hands Java a .NET stream of an image for memory: URLs, from a thread of its own.</summary>
		class MemoryDownloader : Java.Lang.Object, IUrlDownloader
		{
			/// <summary>
			/// Kept so the test can check that the helper passed a Loader as the callback.
			/// </summary>
			public object Callback;
			/// <summary>
			/// Holds any exception thrown by OnDownloadComplete on the worker thread, so the test
			/// can assert that none happened.
			/// </summary>
			public Exception Error;

			public bool AllowCache ()
			{
				return false;
			}

			public bool CanDownloadUrl (string url)
			{
				// Claims only URLs with the "memory:" scheme.
				return url.StartsWith ("memory:");
			}

			public void Download (Context context, string url, string filename, IUrlDownloaderUrlDownloaderCallback callback, Java.Lang.IRunnable completion)
			{
				Callback = callback;
				new Thread (() => {
					try {
						// The width is the text after the 7-character "memory:" prefix, so
						// "memory:32" gives a 32 by 1 PNG; the path is null because there is no
						// file.
						callback.OnDownloadComplete (this, new MemoryStream (Device.Png (int.Parse (url.Substring (7)), 1)), null);
					} catch (Exception e) {
						Error = e;
					}
					// Completion runs after the callback, even when the callback threw.
					completion.Run ();
				}).Start ();
			}
		}

		class AskedFileDownloader : FileUrlDownloader
		{
			public readonly ConcurrentQueue<string> Asked = new ();

			public override bool CanDownloadUrl (string url)
			{
				// Records each URL that Java asks about, then lets the base class decide.
				Asked.Enqueue (url);
				return base.CanDownloadUrl (url);
			}
		}

		class Completion : Java.Lang.Object, IUrlDownloaderUrlDownloaderCallback, Java.Lang.IRunnable
		{
			public readonly BlockingCollection<object[]> Heard = new ();

			public void OnDownloadComplete (IUrlDownloader downloader, Stream stream, string path)
			{
				// Each call is queued, so the test can check the order: the callback first, then
				// the "run" marker.
				Heard.Add (new object[] { downloader, stream, path });
			}

			public void Run ()
			{
				Heard.Add (new object[] { "run" });
			}
		}

		[Fact]
		public void Callback_HearsViewBitmapUrlAndWhetherCached ()
		{
			string url = server.Add (33, 22);
			var view = new ImageView (Device.Context);
			var loaded = new Loaded ();
			UrlImageViewHelper.SetUrlDrawable (view, url, loaded);
			var call = loaded.Next ();
			Assert.Same (view, call.View);
			Assert.Equal ((33, 22), (call.Bitmap.Width, call.Bitmap.Height));
			Assert.Equal (url, call.Url);
			Assert.False (call.FromCache);
			UrlImageViewHelper.SetUrlDrawable (new ImageView (Device.Context), url, loaded);
			Assert.True (loaded.Next ().FromCache);

			// Failing throws from OnLoaded, and the error comes back out of SetUrlDrawable.
			var error = Assert.Throws<Java.Lang.Throwable> (() => UrlImageViewHelper.SetUrlDrawable (view, url, new Failing ()));
			Assert.Contains ("refused by C#", error.Message);
		}

		[Fact]
		public void RequestPropertiesCallback_SendsItsHeaders ()
		{
			var headers = new Headers { Pairs = new List<INameValuePair> { new Org.Apache.Http.Message.BasicNameValuePair ("X-Token", "abc") } };
			UrlImageViewHelper.RequestPropertiesCallback = headers;
			try {
				Assert.Same (headers, UrlImageViewHelper.RequestPropertiesCallback);
				Device.ShowsImage (server.Add (3, 3), 3);
				// The last headers queued belong to the request just made.
				Assert.Equal ("abc", server.Headers.Last ()["X-Token"]);

				headers.Pairs = null;
				Device.ShowsImage (server.Add (4, 3), 4);
				Assert.Null (server.Headers.Last ()["X-Token"]);
			} finally {
				UrlImageViewHelper.RequestPropertiesCallback = null;
			}
		}

		[Fact]
		public void ManagedDownloader_TakesItsOwnScheme ()
		{
			var downloader = new MemoryDownloader ();
			// Inserted at index 0 and removed again in finally, so the shared list is left as it
			// was.
			UrlImageViewHelper.Downloaders.Insert (0, downloader);
			try {
				Assert.Same (downloader, UrlImageViewHelper.Downloaders[0]);
				var view = new ImageView (Device.Context);
				var loaded = new Loaded ();
				UrlImageViewHelper.SetUrlDrawable (view, "memory:32", loaded);
				// Width 32 comes from "memory:32" through MemoryDownloader.
				Assert.Equal (32, loaded.Next ().Bitmap?.Width);
				Assert.Null (downloader.Error);
				Assert.IsAssignableFrom<UrlImageViewHelper.Loader> (downloader.Callback);
				Assert.IsType<UrlImageViewHelper.ZombieDrawable> (view.Drawable);
			} finally {
				UrlImageViewHelper.Downloaders.RemoveAt (0);
			}
		}

		[Fact]
		public void SubclassOfBoundDownloader_IsAskedByJava ()
		{
			var downloader = new AskedFileDownloader ();
			string url = "file://" + Device.Place (Device.Unique ("files/") + ".png", Device.Png (17, 1));
			UrlImageViewHelper.Downloaders.Insert (0, downloader);
			try {
				Device.ShowsImage (url, 17);
				Assert.Contains (url, downloader.Asked);
			} finally {
				UrlImageViewHelper.Downloaders.RemoveAt (0);
			}
		}

		[Fact]
		public void Download_CallsManagedCallbackThenRunnable ()
		{
			string path = Device.Place (Device.Unique ("files/") + ".png", Device.Png (2, 2));
			var downloader = new FileUrlDownloader ();
			var completion = new Completion ();
			// With a null filename the file downloader is expected to report a null stream and the
			// file's own path, then run the completion.
			downloader.Download (Device.Context, "file://" + path, null, completion, completion);
			Assert.True (completion.Heard.TryTake (out object[] first, 20000));
			Assert.Equal (new object[] { downloader, null, path }, first);
			Assert.True (completion.Heard.TryTake (out object[] second, 20000));
			Assert.Equal ("run", second[0]);
		}
	}
}

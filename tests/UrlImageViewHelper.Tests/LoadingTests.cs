/*
 * Exercises the helper's image loading from a local HTTP server and from files on the device:
 * placeholders while a fetch is held, the memory cache and the cache files on disk, expiry,
 * removal, shared fetches, failures, redirects, bitmap scaling and cleanup of old cache files.
 * Each test gets its own ImageServer, and its Gate holds responses so the state in between can be
 * asserted. Device.ShowsImage and WaitUntil poll until the view's Drawable is a ZombieDrawable,
 * which these tests take as the sign that the loaded image is on the view.
 */
using System;
using System.IO;
using Android.Widget;
using Ralvaria;
using Xunit;

namespace UrlImageViewHelperTests
{
	/// <summary>Showing images from http(s) and file URLs, and the memory and disk caches.</summary>
	public class LoadingTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own server on its own
		/// port; Dispose opens the gate and closes the listener.
		/// </summary>
		readonly ImageServer server = new ();

		public void Dispose ()
		{
			server.Dispose ();
		}

		[Fact]
		public void SetUrlDrawable_Http_ShowsPlaceholderThenImage ()
		{
			string url = server.Add (40, 30);
			// With the gate closed the server holds its answer, so the placeholder can be checked
			// before the image arrives.
			server.Gate.Reset ();
			var view = new ImageView (Device.Context);
			var placeholder = new ImageView (Device.Context);
			// A null URL only puts the placeholder resource on this side view, and its Drawable is
			// then passed as a placeholder drawable.
			UrlImageViewHelper.SetUrlDrawable (placeholder, null, Device.PlaceholderId);
			UrlImageViewHelper.SetUrlDrawable (view, url, placeholder.Drawable);
			Assert.True (Device.ShowsPlaceholder (view));
			// Opening the gate releases the held response, and the wait ends once a ZombieDrawable
			// replaces the placeholder.
			server.Gate.Set ();
			Device.WaitUntil (() => view.Drawable is UrlImageViewHelper.ZombieDrawable);
			Assert.Equal (30, Device.Shown (view).Height);
			// A successful http fetch leaves a file in the cache folder, named by
			// GetFilenameForUrl.
			Assert.True (File.Exists (Device.CacheFile (url)));
		}

		[Fact]
		public void SetUrlDrawable_File_ShowsImageWithoutCacheFile ()
		{
			string path = Device.Place (Device.Unique ("files/") + ".png", Device.Png (12, 9));
			Device.ShowsImage ("file://" + path, 12);
			// A file URL is read where it lies, so no copy appears in the cache folder.
			Assert.False (File.Exists (Device.CacheFile ("file://" + path)));
		}

		[Fact]
		public void LoadUrlDrawable_FillsTheCaches ()
		{
			string url = server.Add (21, 5);
			var loaded = new Loaded ();
			UrlImageViewHelper.LoadUrlDrawable (Device.Context, url, loaded);
			var call = loaded.Next ();
			// LoadUrlDrawable has no view, so the callback hears a null view.
			Assert.Null (call.View);
			Assert.False (call.FromCache);
			Assert.Equal (21, UrlImageViewHelper.GetCachedBitmap (url).Width);
			Assert.True (File.Exists (Device.CacheFile (url)));
		}

		[Fact]
		public void Remove_ForgetsTheUrlInMemoryAndOnDisk ()
		{
			string url = server.Add (8, 8);
			Device.ShowsImage (url, 8);
			// A URL that was never loaded gives null rather than an error.
			Assert.Null (UrlImageViewHelper.GetCachedBitmap (server.Root + "never-loaded.png"));
			// Remove hands back the bitmap it dropped; the second Remove at the end finds nothing
			// left and returns null.
			Assert.Equal (8, UrlImageViewHelper.Remove (url).Width);
			Assert.Null (UrlImageViewHelper.GetCachedBitmap (url));
			Assert.False (File.Exists (Device.CacheFile (url)));
			Assert.Null (UrlImageViewHelper.Remove (url));
		}

		[Fact]
		public void Headshot_TakesTheBitmapOutOfMemory ()
		{
			string url = server.Add (6, 4);
			var view = Device.ShowsImage (url, 6);
			((UrlImageViewHelper.ZombieDrawable) view.Drawable).Headshot ();
			// Headshot on the shown drawable evicts its bitmap from the memory cache.
			Assert.Null (UrlImageViewHelper.GetCachedBitmap (url));
		}

		[Fact]
		public void MemoryHit_ShowsImageBeforeTheCallReturns ()
		{
			string url = server.Add (16, 3);
			Device.ShowsImage (url, 16);
			var view = new ImageView (Device.Context);
			var loaded = new Loaded ();
			UrlImageViewHelper.SetUrlDrawable (view, url, Device.PlaceholderId, loaded);
			// The earlier ShowsImage left the bitmap in memory, so the drawable and the callback
			// arrive before SetUrlDrawable returns, and the server is asked only once.
			Assert.Equal (16, Device.Shown (view).Width);
			Assert.True (loaded.Heard);
			Assert.True (loaded.Next ().FromCache);
			Assert.Equal (1, server.HitsOf (url));
		}

		[Fact]
		public void CacheFile_IsReusedUntilItExpires ()
		{
			string url = server.Add (10, 2);
			var view = Device.ShowsImage (url, 10);
			((UrlImageViewHelper.ZombieDrawable) view.Drawable).Headshot ();

			var fromFile = new Loaded ();
			UrlImageViewHelper.SetUrlDrawable (new ImageView (Device.Context), url, fromFile);
			// Memory was cleared by Headshot, so this load is served from the cache file:
			// FromCache is true and the server still counts one hit.
			Assert.True (fromFile.Next ().FromCache);
			Assert.Equal (1, server.HitsOf (url));
			((UrlImageViewHelper.ZombieDrawable) Device.ShowsImage (url, 10).Drawable).Headshot ();

			// The file is aged two hours while the allowed age below is 3600000 ms, one hour, so
			// it counts as expired and the image is fetched again, giving two hits.
			File.SetLastWriteTimeUtc (Device.CacheFile (url), DateTime.UtcNow.AddHours (-2));
			var expired = new Loaded ();
			UrlImageViewHelper.SetUrlDrawable (new ImageView (Device.Context), url, Device.PlaceholderId, 3600000L, expired);
			Assert.False (expired.Next ().FromCache);
			Assert.Equal (2, server.HitsOf (url));
		}

		[Fact]
		public void LastUrlSetOnAView_Wins ()
		{
			string slow = server.Add (50, 1);
			string fast = "file://" + Device.Place (Device.Unique ("files/") + ".png", Device.Png (5, 1));
			server.Gate.Reset ();
			var view = new ImageView (Device.Context);
			// The slow http fetch is held by the gate while the fast file URL is set on the same
			// view after it.
			UrlImageViewHelper.SetUrlDrawable (view, slow);
			UrlImageViewHelper.SetUrlDrawable (view, fast);
			Device.WaitUntil (() => view.Drawable is UrlImageViewHelper.ZombieDrawable);
			server.Gate.Set ();
			Device.WaitUntil (() => UrlImageViewHelper.GetCachedBitmap (slow) != null);
			// Once the slow bitmap is cached, the pause gives any late delivery time to land; the
			// view must still show the 5-wide file image, not the 50-wide one.
			System.Threading.Thread.Sleep (200);
			Assert.Equal (5, Device.Shown (view).Width);
		}

		[Fact]
		public void ViewsWaitingForOneUrl_ShareOneFetch ()
		{
			string url = server.Add (9, 9);
			server.Gate.Reset ();
			var first = new ImageView (Device.Context);
			var second = new ImageView (Device.Context);
			UrlImageViewHelper.SetUrlDrawable (first, url);
			UrlImageViewHelper.SetUrlDrawable (second, url);
			// The second view joins the fetch the first one started, so only one download is
			// pending.
			Assert.Equal (1, UrlImageViewHelper.PendingDownloads);
			server.Gate.Set ();
			Device.WaitUntil (() => second.Drawable is UrlImageViewHelper.ZombieDrawable && first.Drawable is UrlImageViewHelper.ZombieDrawable);
			Assert.Equal (1, server.HitsOf (url));
			Device.WaitUntil (() => UrlImageViewHelper.PendingDownloads == 0);
		}

		[Fact]
		public void FailedOrEmpty_KeepsThePlaceholder ()
		{
			var missing = new ImageView (Device.Context);
			var loaded = new Loaded ();
			// The server answers 404 for this path, so the callback hears a null bitmap with the
			// URL and the placeholder stays.
			string url = server.Root + "missing.png";
			UrlImageViewHelper.SetUrlDrawable (missing, url, Device.PlaceholderId, loaded);
			var call = loaded.Next ();
			Assert.Null (call.Bitmap);
			Assert.Equal (url, call.Url);
			Assert.True (Device.ShowsPlaceholder (missing));

			var empty = new ImageView (Device.Context);
			var heard = new Loaded ();
			// An empty URL starts no download; the callback is still heard with a null bitmap.
			UrlImageViewHelper.SetUrlDrawable (empty, "", Device.PlaceholderId, heard);
			call = heard.Next ();
			Assert.Null (call.Bitmap);
			Assert.False (call.FromCache);
			Assert.True (Device.ShowsPlaceholder (empty));
			Assert.Equal (0, UrlImageViewHelper.PendingDownloads);
		}

		[Fact]
		public void Redirect_IsFollowed ()
		{
			string url = server.Add (11, 2);
			// A "moved/" path is answered with a redirect to the real image, which must still show
			// at width 11.
			Device.ShowsImage (server.Root + "moved/" + url.Substring (server.Root.Length), 11);
		}

		[Fact]
		public void BitmapScaling_DownsamplesToTheDisplayOnlyWhenOn ()
		{
			Assert.True (UrlImageViewHelper.UseBitmapScaling);
			// With scaling on, the 1000-pixel-wide image is expected at width 250; with it off, at
			// full width.
			Device.ShowsImage (server.Add (1000, 8), 250);
			UrlImageViewHelper.UseBitmapScaling = false;
			try {
				Device.ShowsImage (server.Add (1000, 8), 1000);
			} finally {
				// The flag is static, so it is restored in finally for the tests that follow.
				UrlImageViewHelper.UseBitmapScaling = true;
			}
		}

		[Fact]
		public void Cleanup_DeletesOnlyTheHelpersFilesOlderThanTheAge ()
		{
			string ancient = Device.CacheFile (server.Root + Device.Unique ("ancient"));
			string old = Device.CacheFile (server.Root + Device.Unique ("old"));
			string young = Device.CacheFile (server.Root + Device.Unique ("young"));
			string foreign = Path.Combine (Path.GetDirectoryName (old), Device.Unique ("foreign"));
			// Three files at cache names the helper would use, aged 8, 3 and 0 days, and a file
			// with some other name in the same folder, aged 9 days.
			var ages = new[] { (ancient, 8), (old, 3), (young, 0), (foreign, 9) };
			foreach (var (file, days) in ages) {
				Directory.CreateDirectory (Path.GetDirectoryName (file));
				File.WriteAllText (file, "x");
				File.SetLastWriteTimeUtc (file, DateTime.UtcNow.AddDays (-days));
			}
			// The default age removes the 8-day file but keeps the 3-day one; 86400000 ms, one
			// day, then removes the 3-day file and keeps the new one.
			UrlImageViewHelper.Cleanup (Device.Context);
			Assert.False (File.Exists (ancient));
			Assert.True (File.Exists (old));
			UrlImageViewHelper.Cleanup (Device.Context, 86400000L);
			Assert.False (File.Exists (old));
			Assert.True (File.Exists (young));
			// The foreign file is the oldest, yet it survives both passes.
			Assert.True (File.Exists (foreign));
		}
	}
}

/*
 * Shared support for the tests: Device gives the app context and folders, builds PNG images and
 * polls for conditions; Loaded records what an image callback hears; ImageServer serves generated
 * PNGs over loopback HTTP, counts hits per path, keeps request headers and can hold every response
 * at a gate. Parallel test runs are turned off for the whole assembly, since the tests share the
 * helper's static caches and settings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Ralvaria;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace UrlImageViewHelperTests
{
	/// <summary>The device's application context and folders, and images the tests make.</summary>
	static class Device
	{
		public const int PlaceholderId = 0x7f020001;
		public static readonly Context Context = Android.App.Application.Context;
		/// <summary>
		/// The parent of FilesDir is the app's data folder, and the cache folder and placed files
		/// live under it.
		/// </summary>
		public static readonly string Data = Path.GetDirectoryName (Context.FilesDir.AbsolutePath);

		static Device ()
		{
			// The static constructor writes a 7 by 7 image at the placeholder's path;
			// ShowsPlaceholder recognizes the placeholder by that width.
			Place ("res/drawable/" + PlaceholderId + ".png", Png (7, 7));
		}

		public static string Place (string relativePath, byte[] data)
		{
			string path = Path.Combine (Data, relativePath);
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllBytes (path, data);
			return path;
		}

		public static string CacheFile (string url)
		{
			// Matches where the helper keeps a URL's cache file: the data folder, then "cache",
			// then the name from GetFilenameForUrl.
			return Path.Combine (Data, "cache", UrlImageViewHelper.GetFilenameForUrl (url));
		}

		public static string Unique (string prefix)
		{
			// The "N" format gives 32 hex digits with no hyphens, so each name is new.
			return prefix + Guid.NewGuid ().ToString ("N");
		}

		public static byte[] Png (int width, int height)
		{
			// Each raw row starts with a 0 filter byte, meaning no filter, followed by three bytes
			// per pixel.
			var raw = new MemoryStream ();
			for (int y = 0; y < height; y++) {
				raw.WriteByte (0);
				for (int x = 0; x < width; x++)
					raw.Write (new byte[] { (byte) x, (byte) y, 200 });
			}
			var packed = new MemoryStream ();
			// leaveOpen is true so that packed can still be read after disposing z flushes the
			// compressed data into it.
			using (var z = new ZLibStream (packed, CompressionLevel.Fastest, true))
				raw.WriteTo (z);
			var png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			BigEndian (header, 0, (uint) width);
			BigEndian (header, 4, (uint) height);
			header[8] = 8; header[9] = 2;
			Chunk (png, "IHDR", header);
			Chunk (png, "IDAT", packed.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static void Chunk (Stream png, string type, byte[] data)
		{
			// The CRC covers the chunk type and data but not the length word.
			var body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++)
				body[i] = (byte) type[i];
			data.CopyTo (body, 4);
			// A bitwise CRC-32 that starts from all ones and is complemented when written, as PNG
			// chunks require.
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			var word = new byte[4];
			BigEndian (word, 0, (uint) data.Length);
			png.Write (word);
			png.Write (body);
			BigEndian (word, 0, ~crc);
			png.Write (word);
		}

		static void BigEndian (byte[] buffer, int offset, uint value)
		{
			for (int i = 0; i < 4; i++)
				buffer[offset + i] = (byte) (value >> (24 - 8 * i));
		}

		/// <summary>The bitmap a view shows, or null.</summary>
		public static Bitmap Shown (ImageView view)
		{
			return (view.Drawable as BitmapDrawable)?.Bitmap;
		}

		public static bool ShowsPlaceholder (ImageView view)
		{
			// The placeholder is any drawable that is not a ZombieDrawable and whose bitmap is 7
			// wide.
			return !(view.Drawable is UrlImageViewHelper.ZombieDrawable) && Shown (view)?.Width == 7;
		}

		public static void WaitUntil (Func<bool> condition)
		{
			// Polls every 20 ms and fails with "timed out" after 20 seconds.
			var end = DateTime.UtcNow.AddSeconds (20);
			while (!condition ()) {
				Assert.True (DateTime.UtcNow < end, "timed out");
				Thread.Sleep (20);
			}
		}

		public static ImageView ShowsImage (string url, int width)
		{
			var view = new ImageView (Context);
			UrlImageViewHelper.SetUrlDrawable (view, url, PlaceholderId);
			// Returns the view so callers can Headshot its drawable.
			WaitUntil (() => view.Drawable is UrlImageViewHelper.ZombieDrawable);
			Assert.Equal (width, Shown (view).Width);
			return view;
		}
	}

	/// <summary>A C# callback: records what OnLoaded hears.</summary>
	class Loaded : Java.Lang.Object, IUrlImageViewCallback
	{
		/// <summary>
		/// A BlockingCollection lets Next wait up to 20 seconds for an OnLoaded call made on
		/// another thread.
		/// </summary>
		readonly BlockingCollection<(ImageView View, Bitmap Bitmap, string Url, bool FromCache)> calls = new ();

		public void OnLoaded (ImageView view, Bitmap bitmap, string url, bool fromCache)
		{
			calls.Add ((view, bitmap, url, fromCache));
		}

		public (ImageView View, Bitmap Bitmap, string Url, bool FromCache) Next ()
		{
			Assert.True (calls.TryTake (out var call, 20000), "OnLoaded was not heard");
			return call;
		}

		/// <summary>
		/// True while a call is queued that Next has not yet taken.
		/// </summary>
		public bool Heard => calls.Count > 0;
	}

	/// <summary>A local HTTP server on 127.0.0.1: images by path, a gate to hold responses, hits and headers.</summary>
	sealed class ImageServer : IDisposable
	{
		readonly HttpListener listener = new ();
		readonly ConcurrentDictionary<string, byte[]> images = new ();
		/// <summary>
		/// Keyed by the path without Root, which is how HitsOf looks it up.
		/// </summary>
		public readonly ConcurrentDictionary<string, int> Hits = new ();
		public readonly ConcurrentQueue<WebHeaderCollection> Headers = new ();
		/// <summary>
		/// The gate starts open, so responses go out unless a test closes it.
		/// </summary>
		public readonly ManualResetEventSlim Gate = new (true);
		public readonly string Root;

		public ImageServer ()
		{
			// Binding port 0 makes the system choose a free port, which is read and released
			// before HttpListener takes it.
			var probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			int port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop ();
			Root = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add (Root);
			listener.Start ();
			new Thread (Serve) { IsBackground = true }.Start ();
		}

		public string Add (int width, int height)
		{
			string path = Device.Unique ("img") + ".png";
			images[path] = Device.Png (width, height);
			return Root + path;
		}

		public int HitsOf (string url)
		{
			// A path that was never requested counts 0.
			return Hits.TryGetValue (url.Substring (Root.Length), out int n) ? n : 0;
		}

		void Serve ()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = listener.GetContext ();
				} catch (HttpListenerException) {
					return;
				}
				// Each request is answered on a pool thread, so a response held at the gate
				// doesn't stop other requests from being accepted.
				ThreadPool.QueueUserWorkItem (_ => Answer (context));
			}
		}

		void Answer (HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath.TrimStart ('/');
			// Hits and headers are recorded before the gate, so held requests are already counted.
			Hits.AddOrUpdate (path, 1, (_, n) => n + 1);
			Headers.Enqueue ((WebHeaderCollection) context.Request.Headers);
			Gate.Wait ();
			if (path.StartsWith ("moved/")) {
				// Substring(6) drops the "moved/" prefix to redirect to the image's real path.
				context.Response.Redirect (Root + path.Substring (6));
			} else if (images.TryGetValue (path, out byte[] data)) {
				context.Response.ContentType = "image/png";
				context.Response.OutputStream.Write (data);
			} else {
				context.Response.StatusCode = 404;
			}
			context.Response.Close ();
		}

		public void Dispose ()
		{
			// Opening the gate first lets any held answers finish before the listener closes.
			Gate.Set ();
			listener.Close ();
		}
	}
}

using System;
using System.Threading;
using Android.Graphics;
using Android.Widget;
using Ralvaria;

// The host's part: one ImageView per URL on the command line, loaded in turn with a C# callback.
class Program : Java.Lang.Object, IUrlImageViewCallback
{
	readonly ManualResetEventSlim heard = new ();
	string line;

	public void OnLoaded (ImageView view, Bitmap bitmap, string url, bool fromCache)
	{
		line = bitmap == null
			? url + ": did not load"
			: string.Format ("{0}: {1}x{2}, {3}", url, bitmap.Width, bitmap.Height, fromCache ? "from cache" : "fetched");
		heard.Set ();
	}

	static int Main (string[] urls)
	{
		if (urls.Length == 0) {
			Console.Error.WriteLine ("usage: dotnet run --project example -- URL...");
			return 2;
		}
		foreach (string url in urls) {
			var load = new Program ();
			UrlImageViewHelper.SetUrlDrawable (new ImageView (Android.App.Application.Context), url, load);
			load.heard.Wait ();
			Console.WriteLine (load.line);
		}
		return 0;
	}
}

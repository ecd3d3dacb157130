/*
 * Places images under content, contact and asset paths on Device and checks that SetUrlDrawable
 * shows each one through its URL. Sources that don't exist must leave the placeholder and report a
 * null bitmap. The default downloader list is checked for order, since the first downloader whose
 * CanDownloadUrl accepts a URL is the one chosen.
 */
using System.Linq;
using Ralvaria;
using Xunit;

namespace UrlImageViewHelperTests
{
	/// <summary>Content, contact-photo and asset URLs, and the order of the default downloaders.</summary>
	public class DownloaderTests
	{
		[Fact]
		public void SetUrlDrawable_ShowsContentContactAndAssetImages ()
		{
			string name = Device.Unique ("");
			Device.Place ("content/media.test/images/" + name + ".png", Device.Png (13, 1));
			Device.ShowsImage ("content://media.test/images/" + name + ".png", 13);

			// The photo is placed at contacts/<name>/photo but requested as contacts/<name>, so
			// the contact downloader has to resolve a contact URL to its photo.
			Device.Place ("content/com.android.contacts/contacts/" + name + "/photo", Device.Png (14, 1));
			Device.ShowsImage ("content://com.android.contacts/contacts/" + name, 14);

			Device.Place ("assets/" + name + "/a.png", Device.Png (15, 1));
			Device.ShowsImage ("file:///android_asset/" + name + "/a.png", 15);
		}

		[Fact]
		public void MissingSources_KeepThePlaceholder ()
		{
			foreach (string url in new[] { "file:///android_asset/none.png", "content://media.test/none.png", "content://com.android.contacts/contacts/0" }) {
				var loaded = new Loaded ();
				var view = new Android.Widget.ImageView (Device.Context);
				UrlImageViewHelper.SetUrlDrawable (view, url, Device.PlaceholderId, loaded);
				// A missing source still completes the load, reporting a null bitmap rather than
				// throwing.
				Assert.Null (loaded.Next ().Bitmap);
				Assert.True (Device.ShowsPlaceholder (view), url);
			}
		}

		[Fact]
		public void DefaultDownloaders_PutTheSpecificKindFirst ()
		{
			var downloaders = UrlImageViewHelper.Downloaders;
			// Order matters here: a contacts URL would also match ContentUrlDownloader, so
			// ContactContentUrlDownloader must come before it.
			Assert.Equal (new[] { typeof (HttpUrlDownloader), typeof (ContactContentUrlDownloader), typeof (ContentUrlDownloader), typeof (AssetUrlDownloader), typeof (FileUrlDownloader) },
				downloaders.Select (d => d.GetType ()));
			Assert.IsType<ContactContentUrlDownloader> (downloaders.First (d => d.CanDownloadUrl ("content://com.android.contacts/contacts/7")));
			Assert.IsType<ContentUrlDownloader> (downloaders.First (d => d.CanDownloadUrl ("content://media.test/7")));
			Assert.IsType<AssetUrlDownloader> (downloaders.First (d => d.CanDownloadUrl ("file:///android_asset/a.png")));
			Assert.IsType<FileUrlDownloader> (downloaders.First (d => d.CanDownloadUrl ("file:///tmp/a.png")));
			Assert.IsType<HttpUrlDownloader> (downloaders.First (d => d.CanDownloadUrl ("https://127.0.0.1/a.png")));
			Assert.False (downloaders[0].CanDownloadUrl ("ftp://127.0.0.1/a.png"));
			// Only the HTTP downloader, index 0, allows caching; the local sources are read fresh
			// every time.
			Assert.True (downloaders[0].AllowCache ());
			Assert.All (downloaders.Skip (1), d => Assert.False (d.AllowCache ()));
		}
	}
}

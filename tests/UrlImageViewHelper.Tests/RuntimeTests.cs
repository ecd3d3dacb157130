/*
 * Calls the helper's static methods directly, through JNI into Java: a file name for each URL,
 * copying a stream, and a Java exception coming back into C# as Java.Lang.Throwable.
 */
using System.IO;
using System.Linq;
using Ralvaria;
using Xunit;

namespace UrlImageViewHelperTests
{
	/// <summary>The C# -> JNI -> Java path of the static helpers, and Java errors crossing back.</summary>
	public class RuntimeTests
	{
		[Fact]
		public void GetFilenameForUrl_GivesOneSafeNamePerUrl ()
		{
			string first = UrlImageViewHelper.GetFilenameForUrl ("http://example.test/a.png?size=1");
			Assert.Equal (first, UrlImageViewHelper.GetFilenameForUrl ("http://example.test/a.png?size=1"));
			Assert.NotEqual (first, UrlImageViewHelper.GetFilenameForUrl ("http://example.test/b.png"));
			// Also rules out : ? * and backslash, which GetInvalidFileNameChars may not list; the
			// second argument prints the name if the check fails.
			Assert.False (first.Intersect (Path.GetInvalidFileNameChars ().Concat (":?*\\")).Any (), first);
		}

		[Fact]
		public void CopyStream_CopiesEveryByteAndReturnsTheCount ()
		{
			// 100000 bytes whose values vary, since i * 7 wraps around 256 in the byte cast.
			var bytes = Enumerable.Range (0, 100000).Select (i => (byte) (i * 7)).ToArray ();
			var target = new MemoryStream ();
			Assert.Equal (bytes.Length, UrlImageViewHelper.CopyStream (new MemoryStream (bytes), target));
			Assert.Equal (bytes, target.ToArray ());
		}

		[Fact]
		public void JavaException_IsThrownAsThrowable ()
		{
			// A null source stream makes the Java side throw a NullPointerException.
			var error = Assert.Throws<Java.Lang.Throwable> (() => UrlImageViewHelper.CopyStream (null, new MemoryStream ()));
			Assert.Contains ("NullPointerException", error.Message);
		}
	}
}

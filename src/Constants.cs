using System;
using Android.Runtime;

namespace Ralvaria
{
  // Metadata.xml XPath class reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='Constants']"
  [Register ("com/elvavan/urlimageviewhelper/Constants")]
  public abstract class Constants
  {
    // Metadata.xml XPath field reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='Constants']/field[@name='HONEYCOMB']"
    [Register ("HONEYCOMB")]
    public const int Honeycomb = 11;

    // Metadata.xml XPath field reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='Constants']/field[@name='LOGTAG']"
    [Register ("LOGTAG")]
    public const string Logtag = @"UrlImageViewHelper";

    // Metadata.xml XPath field reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='Constants']/field[@name='LOG_ENABLED']"
    [Register ("LOG_ENABLED")]
    public const bool LogEnabled = false;

    /// <summary>
    /// Internal, so the type cannot be instantiated or subclassed outside this assembly; it only
    /// holds constants.
    /// </summary>
    internal Constants ()
    {
    }
  }
  
  // Metadata.xml XPath class reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='Constants']"
  [Obsolete ("Use the 'Constants' type. This type will be removed in Mono for Android 5.0.")]
  public abstract class ConstantsConsts : Constants {
    /// <summary>
    /// Private, so the type can never be instantiated; it exists only so that the old name still
    /// resolves.
    /// </summary>
    private ConstantsConsts ()
    {
    }
  }

}

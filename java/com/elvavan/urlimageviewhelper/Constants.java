package com.elvavan.urlimageviewhelper;

public final class Constants {
    public static final int HONEYCOMB = 11;
    public static final String LOGTAG = "UrlImageViewHelper";
    public static final boolean LOG_ENABLED = false;

    private Constants() {}
}

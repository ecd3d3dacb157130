package com.elvavan.urlimageviewhelper;

import android.content.Context;
import android.content.res.Resources;
import android.graphics.Bitmap;
import android.graphics.BitmapFactory;
import android.graphics.drawable.BitmapDrawable;
import android.graphics.drawable.Drawable;
import android.os.Build;
import android.os.Handler;
import android.os.Looper;
import android.util.DisplayMetrics;
import android.util.Log;
import android.widget.ImageView;
import java.io.ByteArrayInputStream;
import java.io.ByteArrayOutputStream;
import java.io.File;
import java.io.FileOutputStream;
import java.io.IOException;
import java.io.InputStream;
import java.io.OutputStream;
import java.math.BigInteger;
import java.nio.charset.StandardCharsets;
import java.security.MessageDigest;
import java.security.NoSuchAlgorithmException;
import java.util.ArrayList;
import java.util.Arrays;
import java.util.Collections;
import java.util.HashSet;
import java.util.Hashtable;
import java.util.Set;
import java.util.WeakHashMap;
import java.util.concurrent.Callable;
import java.util.concurrent.ExecutorService;
import java.util.concurrent.Executors;
import java.util.concurrent.ThreadFactory;
import org.apache.http.NameValuePair;

/**
 * Shows images from urls in ImageViews. Memory hits are shown before the call returns; otherwise the
 * view shows the placeholder, the bitmap is read from url's cache file or fetched by the first
 * downloader that takes the url, off the caller's thread, and handed to views and callbacks on the
 * main looper.
 */
public final class UrlImageViewHelper {
    public static final int CACHE_DURATION_INFINITE = Integer.MAX_VALUE;
    public static final int CACHE_DURATION_ONE_DAY = 24 * 60 * 60 * 1000;
    public static final int CACHE_DURATION_TWO_DAYS = CACHE_DURATION_ONE_DAY * 2;
    public static final int CACHE_DURATION_THREE_DAYS = CACHE_DURATION_ONE_DAY * 3;
    public static final int CACHE_DURATION_FOUR_DAYS = CACHE_DURATION_ONE_DAY * 4;
    public static final int CACHE_DURATION_FIVE_DAYS = CACHE_DURATION_ONE_DAY * 5;
    public static final int CACHE_DURATION_SIX_DAYS = CACHE_DURATION_ONE_DAY * 6;
    public static final int CACHE_DURATION_ONE_WEEK = CACHE_DURATION_ONE_DAY * 7;

    private static final long DEFAULT_CACHE_DURATION = CACHE_DURATION_THREE_DAYS;
    private static final String FILE_PREFIX = "urlimage-";
    private static final String FILE_SUFFIX = ".urlimage";

    public interface RequestPropertiesCallback {
        ArrayList<NameValuePair> getHeadersForRequest(Context context, String url);
    }

    /** The callback the helper hands to downloaders: turns what they deliver into the bitmap. */
    public static abstract class Loader implements UrlDownloader.UrlDownloaderCallback {
        volatile Bitmap bitmap;

        public abstract void onDownloadComplete(UrlDownloader downloader, InputStream in, String filename);
    }

    /** The drawable shown for url; once made it is url's entry in DrawableCache. */
    public static class ZombieDrawable extends BitmapDrawable {
        /** What a zombie and its copies for other views share. */
        public static class Brains {
            final String url;
            final Bitmap bitmap;
            boolean shown;

            Brains(String url, Bitmap bitmap) {
                this.url = url;
                this.bitmap = bitmap;
            }
        }

        final Brains brains;

        public ZombieDrawable(String url, Resources resources, Bitmap bitmap) {
            super(resources, bitmap);
            brains = new Brains(url, bitmap);
            DrawableCache.getInstance().put(url, this);
        }

        ZombieDrawable(ZombieDrawable zombie, Resources resources) {
            super(resources, zombie.brains.bitmap);
            brains = zombie.brains;
        }

        /** The zombie itself for the first view, a copy sharing its brains for any other. */
        ZombieDrawable forView(ImageView view) {
            synchronized (brains) {
                if (!brains.shown) {
                    brains.shown = true;
                    return this;
                }
            }
            return new ZombieDrawable(this, view.getResources());
        }

        /** Takes url and its bitmap out of the memory caches for good. */
        public void headshot() {
            DrawableCache cache = DrawableCache.getInstance();
            Drawable cached = cache.get(brains.url);
            if (cached instanceof ZombieDrawable && ((ZombieDrawable) cached).brains == brains)
                cache.remove(brains.url);
            if (lruCache != null && lruCache.get(brains.url) == brains.bitmap)
                lruCache.remove(brains.url);
        }
    }

    /** One view (or none) and callback waiting for a url. */
    private static final class Request {
        final ImageView view;
        final UrlImageViewCallback callback;

        Request(ImageView view, UrlImageViewCallback callback) {
            this.view = view;
            this.callback = callback;
        }
    }

    static final LruBitmapCache lruCache = Build.VERSION.SDK_INT >= Constants.HONEYCOMB
            ? new LruBitmapCache((int) Math.min(Integer.MAX_VALUE, Runtime.getRuntime().maxMemory() / 8)) : null;
    static final ExecutorService executor = Executors.newCachedThreadPool(new ThreadFactory() {
        public Thread newThread(Runnable r) {
            Thread thread = new Thread(r, Constants.LOGTAG);
            thread.setDaemon(true);
            return thread;
        }
    });
    private static final HttpUrlDownloader httpDownloader = new HttpUrlDownloader();
    private static final ArrayList<UrlDownloader> downloaders = new ArrayList<UrlDownloader>(Arrays.<UrlDownloader>asList(
            httpDownloader, new ContactContentUrlDownloader(), new ContentUrlDownloader(), new AssetUrlDownloader(), new FileUrlDownloader()));
    private static final Handler mainHandler = new Handler(Looper.getMainLooper());
    // url -> requests waiting for its one fetch; view -> its last request. Both guarded by pending.
    private static final Hashtable<String, ArrayList<Request>> pending = new Hashtable<String, ArrayList<Request>>();
    private static final WeakHashMap<ImageView, Request> viewRequests = new WeakHashMap<ImageView, Request>();
    private static volatile boolean useBitmapScaling = true;
    private static volatile Context appContext;
    // urls removed before any context told the helper its cache folder: their files go at their next fetch
    private static final Set<String> removedUnseen = Collections.synchronizedSet(new HashSet<String>());

    public UrlImageViewHelper() {}

    public static void setUrlDrawable(ImageView view, String url) {
        load(view.getContext(), view, url, null, DEFAULT_CACHE_DURATION, null);
    }

    public static void setUrlDrawable(ImageView view, String url, Drawable placeholder) {
        load(view.getContext(), view, url, placeholder, DEFAULT_CACHE_DURATION, null);
    }

    public static void setUrlDrawable(ImageView view, String url, Drawable placeholder, UrlImageViewCallback callback) {
        load(view.getContext(), view, url, placeholder, DEFAULT_CACHE_DURATION, callback);
    }

    public static void setUrlDrawable(ImageView view, String url, Drawable placeholder, long cacheDurationMs) {
        load(view.getContext(), view, url, placeholder, cacheDurationMs, null);
    }

    public static void setUrlDrawable(ImageView view, String url, Drawable placeholder, long cacheDurationMs, UrlImageViewCallback callback) {
        load(view.getContext(), view, url, placeholder, cacheDurationMs, callback);
    }

    public static void setUrlDrawable(ImageView view, String url, UrlImageViewCallback callback) {
        load(view.getContext(), view, url, null, DEFAULT_CACHE_DURATION, callback);
    }

    public static void setUrlDrawable(ImageView view, String url, int placeholderResource) {
        load(view.getContext(), view, url, view.getResources().getDrawable(placeholderResource), DEFAULT_CACHE_DURATION, null);
    }

    public static void setUrlDrawable(ImageView view, String url, int placeholderResource, UrlImageViewCallback callback) {
        load(view.getContext(), view, url, view.getResources().getDrawable(placeholderResource), DEFAULT_CACHE_DURATION, callback);
    }

    public static void setUrlDrawable(ImageView view, String url, int placeholderResource, long cacheDurationMs) {
        load(view.getContext(), view, url, view.getResources().getDrawable(placeholderResource), cacheDurationMs, null);
    }

    public static void setUrlDrawable(ImageView view, String url, int placeholderResource, long cacheDurationMs, UrlImageViewCallback callback) {
        load(view.getContext(), view, url, view.getResources().getDrawable(placeholderResource), cacheDurationMs, callback);
    }

    public static void loadUrlDrawable(Context context, String url) {
        load(context, null, url, null, DEFAULT_CACHE_DURATION, null);
    }

    public static void loadUrlDrawable(Context context, String url, UrlImageViewCallback callback) {
        load(context, null, url, null, DEFAULT_CACHE_DURATION, callback);
    }

    public static void loadUrlDrawable(Context context, String url, long cacheDurationMs) {
        load(context, null, url, null, cacheDurationMs, null);
    }

    public static void loadUrlDrawable(Context context, String url, long cacheDurationMs, UrlImageViewCallback callback) {
        load(context, null, url, null, cacheDurationMs, callback);
    }

    public static ArrayList<UrlDownloader> getDownloaders() {
        return downloaders;
    }

    public static int getPendingDownloads() {
        return pending.size();
    }

    public static RequestPropertiesCallback getRequestPropertiesCallback() {
        return httpDownloader.getRequestPropertiesCallback();
    }

    public static void setRequestPropertiesCallback(RequestPropertiesCallback callback) {
        httpDownloader.setRequestPropertiesCallback(callback);
    }

    public static boolean getUseBitmapScaling() {
        return useBitmapScaling;
    }

    public static void setUseBitmapScaling(boolean useScaling) {
        useBitmapScaling = useScaling;
    }

    public static String getFilenameForUrl(String url) {
        try {
            byte[] hash = MessageDigest.getInstance("MD5").digest(url.getBytes(StandardCharsets.UTF_8));
            return FILE_PREFIX + String.format("%032x", new BigInteger(1, hash)) + FILE_SUFFIX;
        } catch (NoSuchAlgorithmException e) {
            throw new RuntimeException(e);
        }
    }

    public static int copyStream(InputStream input, OutputStream output) throws IOException {
        byte[] buffer = new byte[8192];
        int total = 0;
        for (int n; (n = input.read(buffer)) != -1; total += n)
            output.write(buffer, 0, n);
        return total;
    }

    /** url's bitmap in memory, or null. */
    public static Bitmap getCachedBitmap(String url) {
        Drawable drawable = DrawableCache.getInstance().get(url);
        if (drawable instanceof BitmapDrawable)
            return ((BitmapDrawable) drawable).getBitmap();
        return lruCache == null ? null : lruCache.get(url);
    }

    /** Forgets url in memory and on disk; returns the bitmap memory held for it, or null. */
    public static Bitmap remove(String url) {
        Drawable drawable = DrawableCache.getInstance().remove(url);
        Bitmap bitmap = lruCache == null ? null : lruCache.remove(url);
        if (bitmap == null && drawable instanceof BitmapDrawable)
            bitmap = ((BitmapDrawable) drawable).getBitmap();
        Context context = appContext;
        if (context != null)
            new File(context.getCacheDir(), getFilenameForUrl(url)).delete();
        else
            removedUnseen.add(url);
        return bitmap;
    }

    public static void cleanup(Context context) {
        cleanup(context, CACHE_DURATION_ONE_WEEK);
    }

    /** Deletes the helper's own cache files older than age milliseconds. */
    public static void cleanup(Context context, long age) {
        remember(context);
        File[] files = context.getCacheDir().listFiles();
        long now = System.currentTimeMillis();
        for (File file : files == null ? new File[0] : files) {
            String name = file.getName();
            if (name.startsWith(FILE_PREFIX) && name.endsWith(FILE_SUFFIX) && now - file.lastModified() > age)
                file.delete();
        }
    }

    static void log(String message, Throwable t) {
        if (Constants.LOG_ENABLED)
            Log.w(Constants.LOGTAG, message, t);
    }

    private static void remember(Context context) {
        if (appContext == null)
            appContext = context.getApplicationContext();
    }

    /** Runs a downloader's work off the caller's thread: delivers the source's stream (or path), then completion. */
    static void deliver(final UrlDownloader downloader, final Callable<InputStream> source, final String path,
                        final UrlDownloader.UrlDownloaderCallback callback, final Runnable completion) {
        executor.execute(new Runnable() {
            public void run() {
                try {
                    InputStream in = source == null ? null : source.call();
                    if (in != null || path != null) {
                        try {
                            callback.onDownloadComplete(downloader, in, path);
                        } finally {
                            if (in != null)
                                in.close();
                        }
                    }
                } catch (Exception e) {
                    log("download failed", e);
                } finally {
                    completion.run();
                }
            }
        });
    }

    private static void load(final Context context, ImageView view, final String url, Drawable placeholder,
                             final long cacheDuration, UrlImageViewCallback callback) {
        remember(context);
        if (url == null || url.length() == 0) {
            if (view != null)
                show(view, null, placeholder);
            if (callback != null)
                callback.onLoaded(view, null, url, false);
            return;
        }
        ZombieDrawable zombie = inMemory(context, url);
        if (zombie != null) {
            if (view != null)
                show(view, null, zombie.forView(view));
            if (callback != null)
                callback.onLoaded(view, zombie.brains.bitmap, url, true);
            return;
        }
        ArrayList<Request> waiting;
        boolean first;
        Request request = new Request(view, callback);
        synchronized (pending) {
            if (view != null)
                show(view, request, placeholder);
            waiting = pending.get(url);
            first = waiting == null;
            if (first)
                pending.put(url, waiting = new ArrayList<Request>());
            waiting.add(request);
        }
        if (first) {
            executor.execute(new Runnable() {
                public void run() {
                    fetch(context, url, cacheDuration);
                }
            });
        }
    }

    /** Shows drawable on view and makes request (or nothing) the view's pending one. */
    private static void show(ImageView view, Request request, Drawable drawable) {
        synchronized (pending) {
            if (request == null)
                viewRequests.remove(view);
            else
                viewRequests.put(view, request);
            view.setImageDrawable(drawable);
        }
    }

    private static ZombieDrawable inMemory(Context context, String url) {
        Drawable drawable = DrawableCache.getInstance().get(url);
        if (drawable instanceof ZombieDrawable)
            return (ZombieDrawable) drawable;
        Bitmap bitmap = lruCache == null ? null : lruCache.get(url);
        return bitmap == null ? null : new ZombieDrawable(url, context.getResources(), bitmap);
    }

    /** On a background thread: url's cache file while it is fresh, else the first downloader that takes url. */
    private static void fetch(final Context context, final String url, long cacheDuration) {
        final String filename = new File(context.getCacheDir(), getFilenameForUrl(url)).getAbsolutePath();
        File file = new File(filename);
        if (removedUnseen.remove(url))
            file.delete();
        if (file.isFile() && (cacheDuration >= CACHE_DURATION_INFINITE || System.currentTimeMillis() - file.lastModified() < cacheDuration)) {
            Bitmap bitmap = decode(context, filename, null);
            if (bitmap != null) {
                finish(context, url, bitmap, true);
                return;
            }
        }
        final Loader loader = new Loader() {
            public void onDownloadComplete(UrlDownloader downloader, InputStream in, String path) {
                try {
                    byte[] data = null;
                    if (in != null && downloader.allowCache()) {
                        try (OutputStream out = new FileOutputStream(filename)) {
                            copyStream(in, out);
                        }
                        path = filename;
                    } else if (in != null) {
                        ByteArrayOutputStream buffer = new ByteArrayOutputStream();
                        copyStream(in, buffer);
                        data = buffer.toByteArray();
                    }
                    bitmap = decode(context, path, data);
                    if (bitmap == null && filename.equals(path))
                        new File(filename).delete(); // undecodable: not worth keeping
                } catch (IOException e) {
                    log("could not read " + url, e);
                    new File(filename).delete();
                }
            }
        };
        try {
            for (UrlDownloader downloader : new ArrayList<UrlDownloader>(downloaders)) {
                if (downloader.canDownloadUrl(url)) {
                    downloader.download(context, url, filename, loader, new Runnable() {
                        public void run() {
                            finish(context, url, loader.bitmap, false);
                        }
                    });
                    return;
                }
            }
            log("no downloader for " + url, null);
        } catch (RuntimeException e) {
            log("download failed", e);
        }
        finish(context, url, null, false);
    }

    /** Decodes a file or bytes, down-sampled by a power of two to fit the display when scaling is on. */
    private static Bitmap decode(Context context, String path, byte[] data) {
        if (path == null && data == null)
            return null;
        BitmapFactory.Options options = new BitmapFactory.Options();
        options.inJustDecodeBounds = true;
        decode(path, data, options);
        int width = options.outWidth, height = options.outHeight, scale = 1;
        if (width <= 0 || height <= 0)
            return null;
        if (useBitmapScaling) {
            DisplayMetrics display = context.getResources().getDisplayMetrics();
            while ((width + scale - 1) / scale > display.widthPixels || (height + scale - 1) / scale > display.heightPixels)
                scale *= 2;
        }
        options = new BitmapFactory.Options();
        options.inSampleSize = scale;
        return decode(path, data, options);
    }

    private static Bitmap decode(String path, byte[] data, BitmapFactory.Options options) {
        return data != null ? BitmapFactory.decodeStream(new ByteArrayInputStream(data), null, options)
                : BitmapFactory.decodeFile(path, options);
    }

    /** Caches the bitmap, then on the main looper shows it on the views still waiting for url and tells the callbacks. */
    private static void finish(Context context, final String url, final Bitmap bitmap, final boolean fromCache) {
        final ZombieDrawable zombie = bitmap == null ? null : new ZombieDrawable(url, context.getResources(), bitmap);
        if (bitmap != null && lruCache != null)
            lruCache.put(url, bitmap);
        mainHandler.post(new Runnable() {
            public void run() {
                ArrayList<Request> waiting = pending.remove(url);
                for (Request request : waiting == null ? new ArrayList<Request>() : waiting) {
                    if (request.view != null) {
                        synchronized (pending) {
                            if (viewRequests.get(request.view) != request)
                                continue; // superseded by a later url set on the view
                            viewRequests.remove(request.view);
                            if (zombie != null)
                                request.view.setImageDrawable(zombie.forView(request.view));
                        }
                    }
                    if (request.callback != null)
                        request.callback.onLoaded(request.view, bitmap, url, fromCache);
                }
            }
        });
    }
}

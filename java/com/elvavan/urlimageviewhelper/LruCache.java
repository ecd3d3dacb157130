package com.elvavan.urlimageviewhelper;

import java.util.Iterator;
import java.util.LinkedHashMap;
import java.util.Map;

/** A map bounded by the sum of sizeOf its entries; the least recently used entries go first. */
public class LruCache<K, V> {
    private final LinkedHashMap<K, V> map = new LinkedHashMap<K, V>(16, 0.75f, true);
    private final int maxSize;
    private int size;

    public LruCache(int maxSize) {
        this.maxSize = maxSize;
    }

    protected int sizeOf(K key, V value) {
        return 1;
    }

    public synchronized V get(K key) {
        return map.get(key);
    }

    public synchronized V put(K key, V value) {
        size += sizeOf(key, value);
        V old = map.put(key, value);
        if (old != null)
            size -= sizeOf(key, old);
        Iterator<Map.Entry<K, V>> it = map.entrySet().iterator();
        while (size > maxSize && it.hasNext()) {
            Map.Entry<K, V> eldest = it.next();
            size -= sizeOf(eldest.getKey(), eldest.getValue());
            it.remove();
        }
        return old;
    }

    public synchronized V remove(K key) {
        V old = map.remove(key);
        if (old != null)
            size -= sizeOf(key, old);
        return old;
    }
}

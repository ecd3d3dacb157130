package com.elvavan.urlimageviewhelper;

import java.lang.ref.SoftReference;
import java.util.Hashtable;

/** A table whose values the garbage collector may take back when memory runs low. */
public class SoftReferenceHashTable<K, V> {
    private final Hashtable<K, SoftReference<V>> table = new Hashtable<K, SoftReference<V>>();

    public V put(K key, V value) {
        SoftReference<V> old = table.put(key, new SoftReference<V>(value));
        return old == null ? null : old.get();
    }

    public V get(K key) {
        SoftReference<V> ref = table.get(key);
        V value = ref == null ? null : ref.get();
        if (ref != null && value == null)
            table.remove(key, ref);
        return value;
    }

    public V remove(K key) {
        SoftReference<V> ref = table.remove(key);
        return ref == null ? null : ref.get();
    }
}

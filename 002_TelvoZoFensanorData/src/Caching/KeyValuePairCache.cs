/*
 * Keeps values in two levels: first by the generic type argument used at Put, then by key, so one
 * key can hold a separate value for each type. A value put as a derived type is not found when
 * asked for as its base type.
 */
using System;
using System.Collections.Generic;

namespace Caching
{
    /// <summary>
    /// This is not a general cache and does not take worst cases into account, such as cache clean if unused
    /// </summary>
    internal class TypedCache<K>
    {
        private Dictionary<Type, Dictionary<K, object>> mainCache = new Dictionary<Type, Dictionary<K, object>>();
        
        public void Put<V>(K key, V value) where V : class
        {
            Dictionary<K, object> cp = null;
            if (mainCache.ContainsKey(typeof(V)))
            {
                cp = mainCache[typeof(V)];
            }
            else
            {
                cp = new Dictionary<K, object>();
                mainCache.Add(typeof(V), cp);
            }

            // Overwrites any value already under this key and type; a null value is stored too.
            cp[key] = value;
        }

        public void Clear()
        {
            mainCache.Clear();
        }

        public TValue Retrieve<TValue>(K key) where TValue : class
        {
            Dictionary<K, Object> ofType = null;
            if (mainCache.ContainsKey(typeof(TValue)))
            {
                ofType = mainCache[typeof(TValue)];
            }
            else
            {
                return null;
            }

            if (!ofType.ContainsKey(key))
            {
                return null;
            }

            // A stored null and a missing entry both yield null here; Contains tells them apart.
            return ofType[key] as TValue;
        }

        public bool Contains<TValueType>(K key)
        {
            Dictionary<K, object> cp = null;
            if (mainCache.ContainsKey(typeof(TValueType)))
            {
                cp = mainCache[typeof(TValueType)];
            }
            else
            {
                return false;
            }

            return cp.ContainsKey(key);
        }
    }
}

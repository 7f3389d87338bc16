using DalteTo;
using System;
using System.Collections.Concurrent;
using System.Runtime.Caching;

namespace CVWebCache
{
    /// <summary>
    /// Caches values for CVWebConf. The entries of each entity live in a cache of their own, apart
    /// from those added without an entity, and expire after the entity's configured time.
    /// </summary>
    public class CacheImpl
    {
        public enum CacheEntity
        {
            Registry
        }

        private static readonly ConcurrentDictionary<CacheEntity, MemoryCache> entityCaches = new ConcurrentDictionary<CacheEntity, MemoryCache>();

        public static object Get(string key)
        {
            return MemoryCache.Default.Get(key);
        }

        public static object Get(string key, CacheEntity entity)
        {
            return GetEntityCache(entity).Get(key);
        }

        /// <summary>
        /// A null value is not stored, so its key is read again next time.
        /// </summary>
        public static void Add(string key, object value)
        {
            if (value != null)
            {
                MemoryCache.Default.Set(key, value, DateTimeOffset.Now.AddSeconds(CVWebConf.GetExpirationTimeInSec()));
            }
        }

        public static void Add(string key, object value, CacheEntity entity)
        {
            if (value != null)
            {
                GetEntityCache(entity).Set(key, value, DateTimeOffset.Now.AddSeconds(CVWebConf.GetExpirationTimeForCacheEntityInSec(entity.ToString())));
            }
        }

        private static MemoryCache GetEntityCache(CacheEntity entity)
        {
            return entityCaches.GetOrAdd(entity, item => new MemoryCache(item.ToString()));
        }
    }
}

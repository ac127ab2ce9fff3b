/*
 * Pools components that implement ICachable so they can be reused. Add calls OnReleaseToCache,
 * deactivates the component's GameObject and puts it under a hidden holder, storing the component
 * by its hash code. Fetch returns the most recently added component, reactivated, moved to the
 * scene's top level and given OnRestoreFromCache. ObjectCachePool keeps one ObjectCache per key,
 * creates each on the first Add with its holder under the pool's holder, and clearing destroys the
 * cached objects and their holders together.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TelleVan
{
    public class ObjectCache<T> where T : MonoBehaviour, ICachable
    {
        private GameObject _cacheRoot = null;
        private readonly bool _dontDestroyOnLoad;
        private string _name = null;

        /// <summary>
        /// Components are keyed by their hash code, and _cacheKeys records insertion order so Fetch
        /// can pop the newest one in constant time.
        /// </summary>
        private readonly Dictionary<int, T> _cache = new Dictionary<int, T>();
        private List<int> _cacheKeys = new List<int>();

        public ObjectCache(string name, bool dontDestroyOnLoad = true)
        {
            _name = name;
            _dontDestroyOnLoad = dontDestroyOnLoad;
        }


        public GameObject root
        {
            get
            {
                if (!_cacheRoot)
                {
                    _cacheRoot = new GameObject("_" + _name + "Cache");
                    _cacheRoot.SetActive(false);
                    if (_dontDestroyOnLoad)
                    {
                        GameObject.DontDestroyOnLoad(_cacheRoot);
                    }
                }
                return _cacheRoot;
            }
        }

        public string name
        {
            get { return _name; }
        }

        public T Fetch()
        {
            // An empty cache returns null, and the caller then has to create a new instance.
            if (_cache.Count == 0)
            {
                return null;
            }

            int key = _cacheKeys[_cacheKeys.Count - 1];
            T obj = _cache[key];
            _cache.Remove(key);
            _cacheKeys.RemoveAt(_cacheKeys.Count - 1);

            obj.gameObject.SetActive(true);
            obj.transform.SetParent(null, true);
            // The hook runs after the object is reactivated and detached, so it sees the object
            // active in the scene.
            obj.OnRestoreFromCache();

            return obj;
        }

        public void Add(T obj)
        {
            if (!obj)
            {
                return;
            }
            // Add does not check whether the object is already cached: adding it again calls
            // OnReleaseToCache again, but the hash is found with the same object, so no second
            // entry is made.
            obj.OnReleaseToCache();
            obj.gameObject.SetActive(false);
            obj.transform.SetParent(root.transform, false);

            int hash = obj.GetHashCode();
            T cacheObj;
            if(!_cache.TryGetValue(hash, out cacheObj))
            {
                _cache.Add(hash, obj);
                _cacheKeys.Add(hash);
            }
            else if(cacheObj != obj)
            {
                // A different component with an equal hash takes over the dictionary slot, and no
                // new key goes into the list.
                _cache[hash] = obj;
            }
        }

        public void Clear(bool destroyRoot = false)
        {
            foreach (var o in _cache.Values)
            {
                if (o)
                {
                    // This destroys the whole GameObject, not just the component.
                    GameObject.Destroy(o.gameObject);
                }
            }
            _cache.Clear();
            _cacheKeys.Clear();

            if (destroyRoot && _cacheRoot)
            {
                GameObject.Destroy(_cacheRoot);
                _cacheRoot = null;
            }
        }
    }

    public class ObjectCachePool<K, T> where T : MonoBehaviour, ICachable
    {
        private GameObject _cacheRoot = null;
        private bool _dontDestroyRootOnLoad;
        private string _poolName;

        private readonly Dictionary<K, ObjectCache<T>> _cachePool = new Dictionary<K, ObjectCache<T>>();

        public ObjectCachePool(bool dontDestroyRootOnLoad = true, string poolName = null)
        {
            _poolName = poolName;
            if (string.IsNullOrEmpty(_poolName))
            {
                // typeof(T) turns into the full type name, so a component named Bullet that is in
                // no namespace gives "_BulletCache".
                _poolName = "_" + typeof(T) + "Cache";
            }
            _dontDestroyRootOnLoad = dontDestroyRootOnLoad;
        }

        public GameObject root
        {
            get
            {
                if (!_cacheRoot)
                {
                    _cacheRoot = new GameObject(_poolName);
                    _cacheRoot.SetActive(false);
                    if (_dontDestroyRootOnLoad)
                    {
                        GameObject.DontDestroyOnLoad(_cacheRoot);
                    }
                }
                return _cacheRoot;
            }
        }

        public T Fetch(K key)
        {
            ObjectCache<T> cache;
            if (_cachePool.TryGetValue(key, out cache))
            {
                return cache.Fetch();
            }
            // This returns null when nothing was ever added under this key.
            return null;
        }

        public void Add(K key, T o)
        {
            ObjectCache<T> cache;
            if (!_cachePool.TryGetValue(key, out cache))
            {
                // Each sub-cache is created with DontDestroyOnLoad off and depends on the pool
                // root. Key 3 gives a holder named "_3_CacheCache".
                cache = new ObjectCache<T>(key + "_Cache", false);
                cache.root.transform.SetParent(root.transform, false);
                _cachePool.Add(key, cache);
            }

            cache.Add(o);
        }

        public void Clear()
        {
            foreach (var cache in _cachePool.Values)
            {
                cache.Clear(true);
            }
            _cachePool.Clear();
        }

        public void Clear(K key)
        {
            ObjectCache<T> cache;
            if (_cachePool.TryGetValue(key, out cache))
            {
                cache.Clear(true);
                // The key is removed after clearing, so a later Add starts a new sub-cache and
                // holder.
                _cachePool.Remove(key);
            }
        }
    }
}

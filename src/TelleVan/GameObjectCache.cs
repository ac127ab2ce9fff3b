/*
 * Keeps inactive GameObjects under a hidden holder object so they can be reused. Add sends
 * OnReleaseToCache, deactivates the object, moves it under root and records it by its hash code.
 * Fetch hands back the most recently added object, reactivated, detached and sent
 * OnRestoreFromCache; the objects may ignore both messages. GameObjectCachePool keeps one such
 * cache per key, creates each on the first Add for that key and puts its holder under the pool's
 * own holder, so clearing or destroying the pool reaches every sub-cache.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TelleVan
{
    public class GameObjectCache
    {
        private GameObject _cacheRoot = null;
        private readonly bool _dontDestroyOnLoad;
        private string _name = null;

        /// <summary>
        /// _cache and _cacheKeys hold the same hash codes. The list keeps insertion order so Fetch
        /// can pop the newest entry, and the two must always change together.
        /// </summary>
        private readonly Dictionary<int, GameObject> _cache = new Dictionary<int, GameObject>();
        private List<int> _cacheKeys = new List<int>();

        public GameObjectCache(string name, bool dontDestroyOnLoad = true)
        {
            _name = name;
            _dontDestroyOnLoad = dontDestroyOnLoad;
        }

        public GameObject root
        {
            get
            {
                // Unity's bool test is false for a destroyed object too, so a holder destroyed by
                // a scene change or by the pool is built again on the next access.
                if (!_cacheRoot)
                {
                    _cacheRoot = new GameObject("_cache_" + _name);
                    _cacheRoot.SetActive(false);
                    if (_dontDestroyOnLoad)
                    {
                        GameObject.DontDestroyOnLoad(_cacheRoot);
                    }
                }
                return _cacheRoot;
            }
        }

        public GameObject Fetch()
        {
            if(_cache.Count == 0)
            {
                return null;
            }

            //从后往前拿，  以提高效率
            int key = _cacheKeys[_cacheKeys.Count - 1];
            GameObject obj = _cache[key];
            _cache.Remove(key);
            _cacheKeys.RemoveAt(_cacheKeys.Count - 1);

            obj.SetActive(true);
            // Passing true keeps the world position while the object moves to the top level of the
            // scene.
            obj.transform.SetParent(null, true);
            obj.SendMessage("OnRestoreFromCache", SendMessageOptions.DontRequireReceiver);
            return obj;
        }

        public void Add(GameObject obj)
        {
            if (!obj)
            {
                return;
            }
            //already cached
            if (obj.transform.parent == root.transform)
            {
                return;
            }
            // The message goes out while the object is still active, before it is hidden and moved
            // under the holder.
            obj.SendMessage("OnReleaseToCache", SendMessageOptions.DontRequireReceiver);
            obj.SetActive(false);
            obj.transform.SetParent(root.transform, false);

            int hash = obj.GetHashCode();
            GameObject cacheObj;
            if (!_cache.TryGetValue(hash, out cacheObj))
            {
                _cache.Add(hash, obj);
                _cacheKeys.Add(hash);
            }
            else if (cacheObj != obj)
            {
                // A different object with the same hash takes over the dictionary slot. Its key is
                // not added to the list a second time, so the entry count stays the same.
                _cache[hash] = obj;
            }
        }

        public void Clear(bool destroyRoot = false)
        {
            foreach (var o in _cache.Values)
            {
                if (o)
                {
                    GameObject.Destroy(o);
                }                
            }
            _cache.Clear();
            _cacheKeys.Clear();

            // Setting the field to null makes the next root access create a fresh holder.
            if (destroyRoot && _cacheRoot)
            {
                GameObject.Destroy(_cacheRoot);
                _cacheRoot = null;
            }
        }
    }

    public class GameObjectCachePool<KeyType>
    {
        private GameObject _cacheRoot = null;
        private string _name = null;
        private bool _dontDestroyRootOnLoad;

        private readonly Dictionary<KeyType, GameObjectCache> _cachePool = new Dictionary<KeyType, GameObjectCache>();

        public GameObjectCachePool(string name, bool dontDestroyRootOnLoad = true)
        {
            _name = name;
            _dontDestroyRootOnLoad = dontDestroyRootOnLoad;
        }

        public GameObject root
        {
            get
            {
                if (!_cacheRoot)
                {
                    _cacheRoot = new GameObject("_" + _name + "Cache");
                    _cacheRoot.SetActive(false);
                    if (_dontDestroyRootOnLoad)
                    {
                        GameObject.DontDestroyOnLoad(_cacheRoot);
                    }
                }
                return _cacheRoot;
            }
        }

        public void SafeDestroy()
        {
            // Reading root creates one if none exists. Destroying it also destroys every sub-cache
            // root and cached object beneath it, so their entries in _cachePool are dropped too.
            GameObject.Destroy(root);
            _cachePool.Clear();
        }

        public GameObject Fetch(KeyType key)
        {
            GameObjectCache cache;
            if (_cachePool.TryGetValue(key, out cache))
            {
                return cache.Fetch();
            }
            // This returns null for an unknown key and also for a sub-cache that is empty.
            return null;
        }

        public void Add(KeyType key, GameObject o)
        {
            GameObjectCache cache;
            if (!_cachePool.TryGetValue(key, out cache))
            {
                // Sub-caches are not marked DontDestroyOnLoad themselves and depend on the pool
                // root above them. For key 5 the holder is named "_cache_5_Cache".
                cache = new GameObjectCache(key + "_Cache", false);
                cache.root.transform.SetParent(root.transform, false);
                _cachePool.Add(key, cache);
            }

            cache.Add(o);
        }

        public void Clear()
        {
            foreach (var cache in _cachePool.Values)
            {
                // Passing true also destroys each sub-cache holder, so a later Add for the same
                // key builds a new one.
                cache.Clear(true);
            }
            _cachePool.Clear();
        }

        public void Clear(KeyType key)
        {
            GameObjectCache cache;
            if (_cachePool.TryGetValue(key, out cache))
            {
                cache.Clear(true);
                _cachePool.Remove(key);
            }
        }
    }

}

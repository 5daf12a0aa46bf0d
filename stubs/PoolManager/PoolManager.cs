// Stand-in for PoolManager (the object-pooling plug-in): PoolManager.Pools and SpawnPool.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    /// <summary>The live pools, by poolName.</summary>
    public class SpawnPoolsDict
    {
        internal readonly List<SpawnPool> pools = new List<SpawnPool>();

        public SpawnPool this[string poolName] => pools.Find(p => p.poolName == poolName)
            ?? throw new KeyNotFoundException("No SpawnPool named " + poolName);
    }

    /// <summary>Reusable instances of prefabs: Despawn deactivates and keeps one, Spawn reuses it or makes a copy.</summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public Transform[] prefabList;

        sealed class Item
        {
            internal Transform prefab, instance;
            internal bool spawned;
        }

        readonly List<Item> items = new List<Item>();
        readonly Dictionary<string, Transform> mPrefabs = new Dictionary<string, Transform>();

        // The prefab list's and any spawned since.
        public Dictionary<string, Transform> prefabs
        {
            get
            {
                foreach (Transform prefab in prefabList ?? new Transform[0])
                {
                    if (prefab != null)
                    {
                        mPrefabs.TryAdd(prefab.name, prefab);
                    }
                }
                return mPrefabs;
            }
        }

        /// <summary>
        /// Pools join the list at Awake and are never taken off it here, so a destroyed pool can
        /// still be found by name; PoolManager drops a pool from its list when the pool is
        /// destroyed.
        /// </summary>
        void Awake() => PoolManager.Pools.pools.Add(this);

        public Transform Spawn(Transform prefab)
        {
            if (prefab == null)
            {
                return null;
            }
            mPrefabs.TryAdd(prefab.name, prefab);
            items.RemoveAll(i => i.instance == null);
            Item item = items.Find(i => !i.spawned && i.prefab == prefab);
            if (item == null)
            {
                GameObject copy = Instantiate(prefab.gameObject);
                copy.name = prefab.name + (items.FindAll(i => i.prefab == prefab).Count + 1).ToString("000");
                Transform t = copy.transform;
                t.parent = transform;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = prefab.localScale;
                items.Add(item = new Item { prefab = prefab, instance = t });
            }
            item.spawned = true;
            item.instance.gameObject.SetActive(true);
            return item.instance;
        }

        public void Despawn(Transform instance)
        {
            Item item = instance == null ? null : items.Find(i => i.instance == instance);
            if (item == null)
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + instance + " was not spawned here");
            }
            else if (item.spawned)
            {
                item.spawned = false;
                instance.gameObject.SetActive(false);
                instance.parent = transform;
            }
        }
    }
}

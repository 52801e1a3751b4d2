// Stand-in for PoolManager (a pooling plugin): PoolManager.Pools[name] gives the pool of that name, made on
// first use. Spawn hands out an active copy of a prefab, reusing one that was despawned; Despawn switches a
// spawned copy off and keeps it for reuse.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}

public class SpawnPoolsDict
{
	readonly Dictionary<string, SpawnPool> mPools = new Dictionary<string, SpawnPool>();

	public SpawnPool this[string poolName]
	{
		get
		{
			SpawnPool pool;
			if (!mPools.TryGetValue(poolName, out pool))
			{
				pool = new SpawnPool(poolName);
				mPools[poolName] = pool;
			}
			return pool;
		}
	}
}

public class SpawnPool
{
	public readonly string poolName;

	// Kept by reference: a destroyed object compares equal to null and to every other destroyed object.
	readonly HashSet<Transform> mSpawned = new HashSet<Transform>(ReferenceEqualityComparer.Instance);
	readonly Dictionary<Transform, Transform> mPrefabOf = new Dictionary<Transform, Transform>(ReferenceEqualityComparer.Instance);
	readonly Dictionary<Transform, List<Transform>> mDespawned = new Dictionary<Transform, List<Transform>>(ReferenceEqualityComparer.Instance);

	public SpawnPool(string aPoolName)
	{
		poolName = aPoolName;
	}

	public Transform Spawn(Transform prefab)
	{
		return Spawn(prefab, Vector3.zero, Quaternion.identity);
	}

	public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
	{
		Transform inst = null;
		List<Transform> free;
		if (mDespawned.TryGetValue(prefab, out free))
		{
			// Copies destroyed with their scene are dropped.
			while (free.Count > 0 && inst == null)
			{
				Transform t = free[free.Count - 1];
				free.RemoveAt(free.Count - 1);
				if (t != null) inst = t;
			}
		}
		if (inst == null)
		{
			inst = Object.Instantiate(prefab, pos, rot);
			inst.name = prefab.name;
			mPrefabOf[inst] = prefab;
		}
		else
		{
			inst.position = pos;
			inst.rotation = rot;
		}
		mSpawned.Add(inst);
		inst.gameObject.SetActive(true);
		return inst;
	}

	public bool IsSpawned(Transform instance)
	{
		return mSpawned.Contains(instance);
	}

	public void Despawn(Transform instance)
	{
		if (!mSpawned.Remove(instance))
		{
			Debug.LogWarning("SpawnPool " + poolName + ": " + instance + " is not spawned here");
			return;
		}
		instance.gameObject.SetActive(false);
		Transform prefab = mPrefabOf[instance];
		List<Transform> free;
		if (!mDespawned.TryGetValue(prefab, out free))
		{
			free = new List<Transform>();
			mDespawned[prefab] = free;
		}
		free.Add(instance);
	}
}

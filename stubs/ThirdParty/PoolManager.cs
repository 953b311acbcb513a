// Replacement for the PoolManager plug-in (not the plug-in itself): named pools of prefabs whose
// spawned objects are despawned and reused instead of destroyed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PoolManager
{
	/// <summary>The pools by name; a scene sets its pools and their prefabs.</summary>
	public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

public class SpawnPool
{
	readonly List<GameObject> prefabs = new List<GameObject>();
	readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();
	readonly List<GameObject> despawned = new List<GameObject>();

	public SpawnPool(params GameObject[] prefabs) { this.prefabs.AddRange(prefabs); }

	public GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation)
	{
		GameObject prefab = prefabs.FirstOrDefault(p => p.name == prefabName);
		if (prefab == null) { Debug.LogError("SpawnPool has no prefab named " + prefabName); return null; }
		return Spawn(prefab, position, rotation);
	}

	/// <summary>Reuses a despawned object of the prefab, or else makes one; it keeps the prefab's name.</summary>
	public GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		despawned.RemoveAll(o => o == null);
		GameObject obj = despawned.FirstOrDefault(o => prefabOf[o] == prefab);
		if (obj != null) {
			despawned.Remove(obj);
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActive(true);
			return obj;
		}
		obj = Object.Instantiate(prefab, position, rotation);
		obj.name = prefab.name;
		prefabOf[obj] = prefab;
		return obj;
	}

	/// <summary>After the delay the object is deactivated and kept for the next Spawn of its prefab.</summary>
	public void Despawn(GameObject obj, float seconds)
	{
		Host.Schedule(obj, seconds, 0f, () => {
			if (obj.activeSelf && !despawned.Contains(obj)) {
				obj.SetActive(false);
				despawned.Add(obj);
			}
		});
	}
}

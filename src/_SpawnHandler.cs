/*
 * Base for components that adjust each object right after a spawner creates it.
 */
using UnityEngine;

public abstract class _SpawnHandler : MonoBehaviour {
	public abstract void OnSpawn(GameObject o);
}

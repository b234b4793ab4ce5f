/*
 * Base for components that decide how many objects a level spawns.
 */
using UnityEngine;

public abstract class _LevelCounter : MonoBehaviour {
	public abstract int Count(int level);
}

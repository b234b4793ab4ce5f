using UnityEngine;

/// <summary>
/// Spawns objects for a level and passes each to onSpawn, which may be null.
/// </summary>
public abstract class _Spawner : MonoBehaviour {
	/// <summary>
	/// Spawn the specified level, levelArea and onSpawn.
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="levelArea">Level area.</param>
	/// <param name="onSpawn">On spawn.</param>
	public abstract void Spawn(int level, Rect levelArea, System.Action<GameObject> onSpawn);
}

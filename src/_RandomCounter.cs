using UnityEngine;

/// <summary>
/// _LevelCounter that makes a random count.
/// </summary>
public class _RandomCounter : _LevelCounter {
	/// <summary>
	/// Minimum count.
	/// </summary>
	public int min;

	/// <summary>
	/// Max count.
	/// </summary>
	public int max;

	public override int Count(int level){
		// Excludes max, so min 1 and max 4 give 1, 2 or 3.
		return Random.Range(min, max);
	}
}

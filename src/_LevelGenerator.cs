/*
 * Base for components filling a level area; objectManager collects spawned objects.
 */
using UnityEngine;

public abstract class _LevelGenerator : MonoBehaviour {
	public _LevelObjects objectManager;

	public abstract void Generate(int level, Rect levelArea);
}

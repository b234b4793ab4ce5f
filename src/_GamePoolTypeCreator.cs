/*
 * Base for components choosing which _GamePool.Type to spawn for a level.
 */
using UnityEngine;

public abstract class _GamePoolTypeCreator : MonoBehaviour {
	public abstract _GamePool.Type Create(int level);
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items and targets of the current level, filled as the generator spawns them.
/// </summary>
public class _LevelObjects : MonoBehaviour {
	public List<GameObject> items = new List<GameObject>();
	public List<GameObject> targets = new List<GameObject>();

	public void AddItems(GameObject o) {
		items.Add(o);
	}

	public void AddTarget(GameObject o) {
		targets.Add(o);
	}
}

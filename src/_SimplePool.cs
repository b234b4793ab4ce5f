/*
 * Component-level pool. Awake builds a GameObjectPool from prefab, and New and Delete forward to
 * it. If they run while pool is null, they log an error, and New returns null.
 */
using UnityEngine;
using SELDELOR;

public class _SimplePool : MonoBehaviour, ICreator<GameObject> {
	public GameObject prefab = null;

	GameObjectPool pool = null;

	void Awake () {
		pool = new GameObjectPool (prefab);
	}

	public GameObject New () {
		GameObject o = null;
		if (pool != null) {
			o = pool.New ();
		} else {
			Debug.LogError ("pool cannot be null!");
		}

		return o;
	}

	public void Delete (GameObject o) {
		if (pool != null) {
			pool.Delete (o);
		} else {
			Debug.LogError ("pool cannot be null!");
		}
	}
}

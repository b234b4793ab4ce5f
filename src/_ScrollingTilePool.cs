/*
 * Wraps a GameObjectPool that Awake builds from prefab. New and Delete forward to it; if pool is
 * still null they log an error, and New returns null. Its code is identical to _SimplePool.
 */
using UnityEngine;
using SELDELOR;

public class _ScrollingTilePool : MonoBehaviour, ICreator<GameObject> {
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

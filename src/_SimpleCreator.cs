/*
 * Creates by instantiating prefab afresh on each call and deletes by destroying the object, with
 * no reuse. A null passed to Delete is ignored.
 */
using UnityEngine;
using SELDELOR;

public class _SimpleCreator : MonoBehaviour, ICreator<GameObject> {
	public GameObject prefab = null;

	void Awake () {

	}

	public GameObject New () {
		return GameObject.Instantiate (prefab);
	}

	public void Delete (GameObject o) {
		if (o != null) {
			GameObject.Destroy (o);
		}
	}
}

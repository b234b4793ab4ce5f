using UnityEngine;

/// <summary>
/// A tile of a scrolling layer; the transform sits at the rect's corner plus pivot.
/// </summary>
public class _SideScrollingTile : MonoBehaviour, ITile {
	public Vector2 size;
	public Vector2 pivot;

	public int Index { get; set; }

	public Rect Rect {
		get { return new Rect((Vector2)transform.position - pivot, size); }
		set {
			Vector3 position = value.position + pivot;
			position.z = transform.position.z;
			transform.position = position;
			size = value.size;
		}
	}

	public GameObject Object {
		get { return gameObject; }
	}

	public void Attach(Transform parent) {
		transform.parent = parent;
	}

	public void Dettach() {
		transform.parent = null;
	}
}

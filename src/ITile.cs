/*
 * Tile with a settable index and rect that wraps a GameObject and can be attached to a parent
 * transform or detached.
 */
using UnityEngine;

public interface ITile {
	int Index { get; set; }
	Rect Rect { get; set; }
	GameObject Object { get; }

	void Attach (Transform parent);
	void Dettach ();
}

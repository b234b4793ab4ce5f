using UnityEngine;

/// <summary>
/// Keeps one selected object: selecting another deselects the last; null selects nothing.
/// </summary>
public class _SimpleGroup : MonoBehaviour, ISelectableGroup {
	public GameObject CurrentSelection { get; private set; }

	public virtual void Select(GameObject o) {
		DeSelect();
		CurrentSelection = o;
		var item = o != null ? o.GetComponent<IGroupItem>() : null;
		if (item != null)
			item.Select();
	}

	public void DeSelect() {
		var item = CurrentSelection != null ? CurrentSelection.GetComponent<IGroupItem>() : null;
		if (item != null)
			item.Deselect();
		CurrentSelection = null;
	}
}

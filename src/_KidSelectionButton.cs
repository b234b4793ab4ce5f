using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows whether the kid selected in the group is owned, or else its cost.
/// </summary>
public class _KidSelectionButton : MonoBehaviour {
	public _KidGroup kidGroup;
	public Text textObject;
	public string wordsOwned = "Owned";

	public void Refresh() {
		GameObject current = kidGroup.CurrentSelection;
		_KidPrice price = current != null ? current.GetComponent<_KidPrice>() : null;
		if (price != null)
			textObject.text = price.Payed ? wordsOwned : price.cost.ToString();
	}
}

/*
 * A group item tagged with a firecracker type. A pointer press asks the ISelectableGroup on the
 * group object to select this node, and if group has no such component the press has no effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class _DisplayNode : MonoBehaviour, IGroupItem, IPointerDownHandler
{
    public _FirecrackerCreator.Type type;
    public GameObject group;
    public Transform crackerTransform;
    public Vector2 offsetOnSelected;
    
	void Start () {
		
	}

    public void Select()
    {
    }

    public void Deselect()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        var selectableGroup = group.GetComponent<ISelectableGroup>();
        if (selectableGroup != null)
        {
            selectableGroup.Select(gameObject);
        }
    }
}

/*
 * A selectable kid entry. A pointer press asks the ISelectableGroup on the group object to select
 * it, Select grows its icon to scale, and Deselect returns the icon to scale one.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class _KidNode : MonoBehaviour, IPointerDownHandler, IGroupItem
{
    public GameObject group;

    public Transform iconTransform;
    public float scale = 2;
    public float scaleSpeed = 10;
    public Ease easeType = Ease.OutSine;

    private Tweener tweener;
    
    void Awake()
    {
    }
    
    void Start ()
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

    public void Select()
    {
        // Killing the previous tween keeps a half-finished Deselect from overriding this scale-up.
        KillTweener();
        // Being speed-based makes scaleSpeed a rate rather than a duration, so a larger change in
        // scale takes longer.
        tweener = iconTransform.DOScale(Vector3.one * scale, scaleSpeed)
            .SetSpeedBased()
            .SetEase(easeType);
    }

    public void Deselect()
    {
        KillTweener();
        tweener = iconTransform.DOScale(Vector3.one, scaleSpeed)
            .SetSpeedBased()
            .SetEase(easeType);
    }

    void KillTweener()
    {
        if (tweener != null)
        {
            tweener.Kill();
            tweener = null;
        }
    }
}

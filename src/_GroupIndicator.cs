/*
 * Moves an indicator horizontally to the x of the selected object, sliding with the set ease or
 * snapping when asked, and deactivates itself when the selection is null.
 */
using UnityEngine;
using DG.Tweening;

public class _GroupIndicator : MonoBehaviour
{
    public Transform indicator;
    public float slidingDuration;
    public Ease easeType;
    
    void Start ()
    {
    }

    public void Select(GameObject o, bool instantly = false)
    {
        gameObject.SetActive(o != null);
        if (o != null)
        {
            MoveTo(o.transform.position.x, instantly);
        }
    }

    private Tweener tweener;
    void ResetTweener()
    {
        if (tweener != null)
        {
            tweener.Kill();
            tweener = null;
        }
    }
    
    void MoveTo(float x, bool instantly = false)
    {
        Debug.Log("MoveTo" + x);
        // Killing the running tween first stops an older slide from competing with a new target or
        // an instant snap.
        ResetTweener();
        if (instantly)
        {
            var pos = indicator.position;
            pos.x = x;
            indicator.position = pos;
        }
        else
        {
            tweener = indicator.DOMoveX(x, slidingDuration, false)
                .SetEase(easeType);
        }
    }
}

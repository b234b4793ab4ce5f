/*
 * A _SimpleGroup over firecracker display nodes that keeps an indicator under the current
 * selection. Selecting by type goes through the display case's lookup, and each selection also
 * moves the indicator. The simple cracker is selected at Start and is also what CurrentType
 * reports when nothing usable is selected.
 */
using UnityEngine;

public class _DisplayGroup : _SimpleGroup {
    public _DisplayCase displayCase;
    public _GroupIndicator indicator;
    
    void Start()
    {
        Select(_FirecrackerCreator.Type.SimpleCracker);
    }
    
    public void Select(_FirecrackerCreator.Type type)
    {
        var o = displayCase.Find(type);
        if (o != null)
        {
            Select(o);
        }
    }

    public override void Select(GameObject o)
    {
        base.Select(o);
        indicator.Select(o);
    }
    
    public void RefreshIndicatorPosition()
    {
        var current = CurrentSelection;
        if (current != null)
        {
            // Snaps the indicator into place without sliding.
            indicator.Select(current, true);
        }
    }

    public _FirecrackerCreator.Type CurrentType()
    {
        var type = _FirecrackerCreator.Type.SimpleCracker;
        var current = CurrentSelection;
        if (current != null)
        {
            var displayNode = current.GetComponent<_DisplayNode>();
            if (displayNode != null)
            {
                type = displayNode.type;       
            }
        }
        return type;
    }
}

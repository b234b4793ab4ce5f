/*
 * In Awake, indexes each direct child of root that has a _DisplayNode by its firecracker type.
 * That map serves type lookups and iteration, while the index helpers work on root's children by
 * position, so they count nodes and plain children alike.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class _DisplayCase : MonoBehaviour
{

    public GameObject root;

    private Dictionary<_FirecrackerCreator.Type, GameObject> items =
        new Dictionary<_FirecrackerCreator.Type, GameObject>();

    void Awake()
    {
        int count = root.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            var tfm = root.transform.GetChild(i);
            var displayNode = tfm.gameObject.GetComponent<_DisplayNode>();
            if (displayNode != null)
            {
                // Dictionary.Add throws on a repeated key, so a second child with the same type
                // stops the indexing there.
                items.Add(displayNode.type, displayNode.gameObject);
            }
        }
    }

    public int ChildIndexOf(GameObject o)
    {
        // -1 is returned when o is not a direct child of root.
        int index = -1;
        int count = root.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            var tfm = root.transform.GetChild(i);
            if (o == tfm.gameObject)
            {
                index = i;
                break;
            }
        }
        return index;
    }
    
    public int SafeIndex(int i)
    {
        // With 4 children, -2 becomes 0 and 7 becomes 3.
        return Mathf.Clamp(i, 0, root.transform.childCount - 1);
    }
    
    public GameObject ChildAtIndex(int i)
    {
        GameObject o = null;
        // An out-of-range index returns null instead of throwing.
        if (i >= 0 && i < root.transform.childCount)
        {
            var tfm = root.transform.GetChild(i);
            o = tfm.gameObject;
        }
        return o;
    }
    
    public GameObject Find(_FirecrackerCreator.Type type)
    {
        GameObject o = null;
        items.TryGetValue(type, out o);
        return o;
    }
    
    public void ForeachDisplay(Action<_FirecrackerCreator.Type, GameObject> action)
    {
        if (action != null)
        {
            foreach (var item in items)
            {
                action(item.Key, item.Value);
            }
        }
    }
}

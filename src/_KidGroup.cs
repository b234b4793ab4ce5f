/*
 * Selects, among this object's direct children, the first one whose _KidPrice names the given kid;
 * with no match it passes null to the base Select.
 */
using UnityEngine;

public class _KidGroup : _SimpleGroup {
    
    public void Select(_KidCenter.ID kid)
    {
        GameObject o = null;
        int count = transform.childCount;
        for (int i = 0; i < count; i++)
        {
            var tfm = transform.GetChild(i);
            var price = tfm.gameObject.GetComponent<_KidPrice>();
            if (price != null && price.kid == kid)
            {
                o = tfm.gameObject;
                break;
            }
        }
        Select(o);
    }
}

/*
 * Reports whether a kid is in the inspector-set list, scanning it in order and stopping at the
 * first match.
 */
using UnityEngine;

public class _FreeKidList : MonoBehaviour {
    
    public _KidCenter.ID[] list;

    public bool IsFree(_KidCenter.ID kid)
    {
        bool result = false;
        for (int i = 0; i < list.Length; i++)
        {
            if (kid == list[i])
            {
                result = true;
                break;
            }
        }
        return result;
    }
}

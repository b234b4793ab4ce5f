/*
 * At Start, selects in kidGroup's _KidGroup the kid whose index is saved under the PlayerPrefs key
 * SELECTED, or the first kid if nothing is saved.
 */
using UnityEngine;

public class _DefaultSelectKid : MonoBehaviour
{
    public GameObject kidGroup;
    
    void Start ()
    {
        int defaultKidIndex = 0;
        int index = PlayerPrefs.GetInt("SELECTED", defaultKidIndex);

        _KidGroup group = kidGroup.GetComponent<_KidGroup>();
        if (group != null)
            group.Select((_KidCenter.ID) index);
    }
}

/*
 * Builds kids from one shared prefab and gives each its look by putting the controller listed for
 * the kid ID on its Animator. ChangeKid does the same on an existing object, so a kid can be
 * reskinned without being created again.
 */
using UnityEngine;

public class _KidCreator : MonoBehaviour
{
    [System.Serializable]
    public struct KidInfo
    {
        public _KidCenter.ID kid;
        public RuntimeAnimatorController animator;
    }

    public GameObject kidPrefab;
    public KidInfo[] kids;
    
    public GameObject Create(_KidCenter.ID type)
    {
        GameObject obj = Instantiate(kidPrefab);
        if (obj != null)
        {
            ChangeKid(obj, type);
        }
        return obj;
    }

    public void ChangeKid(GameObject kid, _KidCenter.ID type)
    {
        var animator = kid.GetComponent<Animator>();
        if (animator != null)
        {
            animator.runtimeAnimatorController = FindAnimator(type);
        }
    }
    
    RuntimeAnimatorController FindAnimator(_KidCenter.ID type)
    {
        RuntimeAnimatorController controller = null;
        int count = kids.Length;
        for (int i = 0; i < count; i++)
        {
            // The first matching entry wins; an ID with no entry yields null, which clears the
            // Animator's controller.
            if (type == kids[i].kid)
            {
                controller = kids[i].animator;
                break;
            }
        }
        return controller;
    }
}

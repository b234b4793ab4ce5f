/*
 * Instantiates the Prefabs/Fellow resource and sets its Animator's Type integer to the enum value,
 * 0 for K1 and 1 for K2, so one prefab serves both fellows.
 */
using UnityEngine;

public class _FellowCreator : MonoBehaviour {
    public enum Type
    {
        K1,
        K2
    }
    
	void Start () {
		
	}

    public GameObject Create(Type type)
    {
        var prefab = Resources.Load<GameObject>("Prefabs/Fellow");
        var obj = Instantiate(prefab);
        if (obj != null)
        {
            var animator = obj.GetComponent<Animator>();
            if (animator != null)
            {
                animator.SetInteger("Type", (int) type);
            }
        }
        return obj;
    }
}

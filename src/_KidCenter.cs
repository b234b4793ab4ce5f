/*
 * Maps kid IDs to prefabs through an inspector-filled array.
 */
using UnityEngine;

public class _KidCenter : MonoBehaviour
{
    [System.Serializable]
    public struct KidInfo
    {
        public GameObject prefab;
        public ID id;
    }
    
    public enum ID
    {
        Kid01,
        Kid02,
        Kid04,
        Kid06,
        Kid08,
        Kid10,
        
        Bunny,
        ChineseBoy,
        ChineseGirl,
        Dino,
        Inuit,
        Tiger,
        Panda,
        Penguin,
        Viking,
    }
    
    public KidInfo[] kids;
	
	void Start ()
    {
    }

    public GameObject Prefab(ID id)
    {
        GameObject o = null;
        // The loop keeps going after a match, so when an ID appears twice the last entry's prefab
        // is returned; an unknown ID gives null.
        for (int i = 0; i < kids.Length; i++)
        {
            if (id == kids[i].id)
            {
                o = kids[i].prefab;
            }
        }
        return o;
    }
}

/*
 * Takes a footprint object from the shared game pool instead of instantiating a new one.
 */
using UnityEngine;

public class _FootprintsCreator : MonoBehaviour {
	
	void Start () {
		
	}
    
    public GameObject Create()
    {
        return MonoSingleton<_GamePool>.Instance.New(_GamePool.Type.Footprints);
    }
}

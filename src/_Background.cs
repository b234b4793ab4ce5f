/*
 * Shifts this object right by half of firstTileWidth on the first LateUpdate; the done flag stops
 * every later frame from shifting it again.
 */
using UnityEngine;

public class _Background : MonoBehaviour
{
    public float firstTileWidth;

    private bool done;

    void Start ()
    {
        
    }

    void Centralize()
    {
        var pos = transform.position;
        pos.x += firstTileWidth * 0.5f;
        transform.position = pos;
        done = true;
    }
    
    void LateUpdate ()
    {
        if (!done)
            Centralize();
    }
}

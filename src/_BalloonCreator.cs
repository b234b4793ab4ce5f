using UnityEngine;

public class _BalloonCreator : MonoBehaviour
{
    /// <summary>
    /// Holds a position only; no balloons are created here.
    /// </summary>
    public Vector2 kidPosition;

    void Start ()
    {
        
    }
    
    // Update is called once per frame
    void Update ()
    {
        		
    }
}

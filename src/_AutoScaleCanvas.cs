/*
 * Sets the canvas scale factor to screen pixels per world unit of the orthographic camera, at
 * Start and again every frame.
 */
using UnityEngine;

public class _AutoScaleCanvas : MonoBehaviour
{
    public Camera _camera;
    public Canvas canvas;

    void Awake()
    {
        
    }

    void Start ()
    {
        float distance = _camera.orthographicSize;
        // A 1080-pixel-high screen with orthographic size 5 gives 108 pixels per world unit.
        float scaleFactor = Screen.height * 0.5f / distance;
        canvas.scaleFactor = scaleFactor;
    }
    
    // Update is called once per frame
    void Update ()
    {
        float distance = _camera.orthographicSize;
        float scaleFactor = Screen.height * 0.5f / distance;
        canvas.scaleFactor = scaleFactor;
    }
}

/*
 * Holds tuning values and limits for steering an _Arrow; only the Direction setter acts, copying x
 * and y into the arrow.
 */
using UnityEngine;

public class _ArrowControl : MonoBehaviour
{
    public _Arrow arrow;

    public float rotaionSpeed = 100;
    public float risingSpeed = 100;
    public float maxAngle = 90;
    public Transform leftLimit;
    public Transform rightLimit;

    private Transform thisTransform;

    public Vector3 Direction
    {
        set
        {
            arrow.direction.x = value.x;
            arrow.direction.y = value.y;
            // The arrow's direction now holds value's x and y, so this angle is zero whenever
            // value.z is zero.
            arrow.magnitude = Vector3.Angle(arrow.direction, value);
        }
    }

    void Awake()
    {
        thisTransform = transform;
    }

    void Start () {
    }
    
    void Update () {
    }
}

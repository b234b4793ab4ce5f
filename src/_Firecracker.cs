/*
 * Requires a Rigidbody2D and a Collider2D on the same object and caches the rigidbody at Start.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(Collider2D))]
public class _Firecracker : MonoBehaviour
{

    public float fuseTime = 1f;
    public ParticleSystem psFuseSparks;
    public LayerMask shitLayer;

    /// <summary>
    /// Nullable, so an unset start point can be told apart from the origin.
    /// </summary>
    private Vector2? startPoint;
    private Vector2 endPoint;

    private Rigidbody2D rigidBody;

    // Use this for initialization
    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
    }
}

/*
 * Handles trigger hits on a balloon. Explosion and RocketCracker colliders fire the Burst
 * animation trigger, and any other collider is bounced off the balloon, turned to face its new
 * velocity, and pushes the balloon along its incoming direction. OnBursted destroys the balloon.
 */
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class _Balloon : MonoBehaviour
{
    public Vector2 balloonCenterOffset;
    public float brustThreshold;

    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }
    
    void Start ()
    {
        
    }

    public void OnBursted()
    {
        Destroy(gameObject);
    }

    void Rebound(Vector2 velocity)
    {
        float speed = 10f;
        // Because the tween is speed-based, the 1 is read as 1 unit per second, so the balloon
        // drifts 10 units over about 10 seconds.
        var destination = velocity * speed;
        float duration = 1f;
        Ease ease = Ease.OutCirc;
        transform.DOMove(destination, duration, false)
            .SetRelative()
            .SetEase(ease)
            .SetSpeedBased();
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        var relativeVelocity = other.attachedRigidbody.velocity;
        float speed = relativeVelocity.magnitude;
        Debug.Log("speed: " + speed);

        if (other.tag == "Explosion" || other.tag == "RocketCracker")
        {
            animator.SetTrigger("Burst");
            return;
        }
        
        // The normal points from the offset balloon center to the other object, so reflecting
        // across it sends that object back outward.
        Vector3 normal = other.transform.position - (transform.position + (Vector3) balloonCenterOffset);
        other.attachedRigidbody.velocity = Vector3.Reflect(relativeVelocity, normal.normalized);
        var tfm = other.transform;
        tfm.localRotation = Quaternion.LookRotation(tfm.forward, other.attachedRigidbody.velocity.normalized);
        Rebound(relativeVelocity.normalized);
    }
}

using System;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(SpriteRenderer))]
public class _Coin : MonoBehaviour
{
    public float jumpHeight = 10f;
    public float jumpDuration = 0.3f;
    public GameObject recipient;
    public string eventGetCoin;
    public Action<GameObject> deleter;
    public LayerMask layer;

    private bool triggered;
    private SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        triggered = false;
    }
    
    void Start ()
    {
    }

    /// <summary>
    /// Pooled coins come back faded from the last Pop, so its fade is killed and alpha and the
    /// trigger guard are reset on every enable.
    /// </summary>
    void OnEnable()
    {
        triggered = false;
        spriteRenderer.DOKill();
        var color = spriteRenderer.color;
        color.a = 1;
        spriteRenderer.color = color;
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        // Blocks a second collection while the pop animation runs.
        if (triggered)
            return;
        // Passes when the other collider's layer is in the mask, so the mask chooses who collects.
        int objLayer = 1 << other.gameObject.layer;
        if (other.tag == "Explosion" || (objLayer & layer.value) > 0)
        {
            PlayMakerHelper.SendFsmEventSafely(recipient, eventGetCoin);
            Pop();
        }
    }

    public void Pop()
    {
        triggered = true;
        var pop = Vector3.up * jumpHeight;
        // Two yoyo loops rise by jumpHeight and come back down, taking 2 * jumpDuration before
        // OnComplete runs; the 2-second fade may not finish first.
        transform.DOMove(pop, jumpDuration, false)
            .SetRelative()
            .SetEase(Ease.OutSine)
            .SetLoops(2, LoopType.Yoyo)
            .OnComplete(OnComplete);
        spriteRenderer.DOFade(0, 2)
            .SetEase(Ease.Linear);
    }

    void OnComplete()
    {
        // A pool-supplied deleter reclaims the coin; without one it is destroyed.
        if (deleter != null)
            deleter(gameObject);
        else
            Destroy(gameObject);
    }
}

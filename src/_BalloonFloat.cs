/*
 * Bobs the object up by floatingY and back forever with a sine ease, starting after a random delay
 * between minDelay and maxDelay so several balloons drift out of step.
 */
using DG.Tweening;
using UnityEngine;

public class _BalloonFloat : MonoBehaviour
{
    public float floatingY;
    public float floatingDuration;
    public float minDelay;
    public float maxDelay;
    // Use this for initialization
    void Start ()
    {
        var offset = Vector3.zero;
        offset.y = floatingY;
        float delay = Random.Range(minDelay, maxDelay);
        transform.DOBlendableLocalMoveBy(offset, floatingDuration, false)
            .SetRelative()
            .SetEase(Ease.InOutSine)
            .SetLoops(-1, LoopType.Yoyo)
            .SetDelay(delay);
    }
}

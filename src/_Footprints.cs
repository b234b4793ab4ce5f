/*
 * A pooled footprint. Each time it is enabled it returns to full opacity and fades out over
 * duration, then hands itself back to the game pool as a Footprints object.
 */
using DG.Tweening;
using UnityEngine;
using System;

[RequireComponent(typeof(SpriteRenderer))]
public class _Footprints : MonoBehaviour
{
    public Action<GameObject> deleter;
    public float duration;

    void Start ()
    {
    }

    void OnEnable()
    {
        var sr = GetComponent<SpriteRenderer>();
        var color = sr.color;
        color.a = 1;
        sr.color = color; 
        
        sr.DOFade(0, duration)
            .SetEase(Ease.InSine)
            .OnComplete(OnComplete);
    }

    void OnComplete()
    {
        MonoSingleton<_GamePool>.Instance.Delete(_GamePool.Type.Footprints, gameObject);
    }
}

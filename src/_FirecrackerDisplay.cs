/*
 * A UI image tied to a firecracker object. OnFuseBurnDown sends EVENT_EXPLODE to that object's
 * PlayMaker FSM, then grows the image to scale 2 while fading it out over one second.
 */
using DG.Tweening;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.UI;

public class _FirecrackerDisplay : MonoBehaviour
{
    public _Fuse fuse;
    public GameObject relatedFirecracker;
    public Image image;

    void Start()
    {
    }

    public void Ignite()
    {
    }

    public void OnFuseBurnDown()
    {
        PlayMakerHelper.SendFsmEventSafely(relatedFirecracker, "EVENT_EXPLODE");
        FadeOut();
    }

    void FadeOut()
    {
        const float disappearingDuration = 1;
        image.transform.DOScale(2, disappearingDuration)
            .SetEase(Ease.OutBack);
        image.DOFade(0, disappearingDuration)
            .SetEase(Ease.OutBack);
    }
}

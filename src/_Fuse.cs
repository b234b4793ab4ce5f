/*
 * Shapes a fuse sprite. SetLength stores the speed, shows the renderer and sets its width or
 * height to the given length according to horizontal; Hide turns the sprite off and stops its
 * sparks.
 */
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class _Fuse : MonoBehaviour
{
    public float speed;
    public ParticleSystem sparks;
    public SpriteRenderer spriteRender;
    public Transform sparksTransform;
    public bool horizontal = true;

    public void SetLength(float length, float speed)
    {
        this.speed = speed;
        spriteRender.enabled = true;
        if (horizontal)
        {
            var size = spriteRender.size;
            size.x = length;
            spriteRender.size = size;
        }
        else
        {
            var size = spriteRender.size;
            size.y = length;
            spriteRender.size = size;
        }
    }

    public void Hide()
    {
        spriteRender.enabled = false;
        // Passing true also stops any child particle systems.
        sparks.Stop(true);
    }
}

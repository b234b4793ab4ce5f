/*
 * Sets up an ornament tile by picking a random sprite, applying the inherited sorting layer and
 * order, and giving the tile a random width that is never narrower than the sprite. The pivot is
 * placed at half that width with a y of zero. A tile missing either component, or an empty sprite
 * list, leaves the tile untouched.
 */
using UnityEngine;

public class _OrnamentBuilder : _SimpleTileBuilder {
  public float minWidth;
  public float maxWidth;

  public override void Build(int index, GameObject tile)
  {
    var sideScroll = tile.GetComponent<_SideScrollingTile>();
    SpriteRenderer spriteRenderer = tile.GetComponent<SpriteRenderer>();
    if (sideScroll != null && spriteRenderer != null && sprites.Length > 0)
    {
      sideScroll.Index = index;
      Sprite sprite = sprites[Random.Range(0, sprites.Length)];
      spriteRenderer.sprite = sprite;
      spriteRenderer.sortingLayerName = this.sortingLayerName;
      spriteRenderer.sortingOrder = orderInLayer;

      Vector2 size;
      size = sprite.bounds.size;
      // With a sprite 2 units wide and widths from 1 to 4, a roll of 3 gives a width of 3, while a
      // roll of 1.5 keeps the width at 2.
      size.x = Mathf.Max(size.x, Random.Range(minWidth, maxWidth));
      Vector2 pivot;
      pivot.x = size.x * 0.5f;
      pivot.y = 0;
      Debug.Log("size: " + size + "pivot: " + pivot);
      sideScroll.size = size;
      sideScroll.pivot = pivot;

    }
  }
}

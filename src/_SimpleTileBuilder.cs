using UnityEngine;

/// <summary>
/// What tile builders share: the sprites to pick from and where they are drawn.
/// </summary>
public abstract class _SimpleTileBuilder : TileBuilder {
	public Sprite[] sprites;
	public string sortingLayerName;
	public int orderInLayer;
}

using UnityEngine;

/// <summary>
/// Takes scrolling tiles from the game pool, has the builder fill them in and gives them back.
/// </summary>
public class _SideScrollingTileCreator : TileCreator {
	public TileBuilder builder;

	public override ITile New(int index, Transform parent) {
		GameObject o = MonoSingleton<_GamePool>.Instance.New(_GamePool.Type.ScrollingTile);
		if (o == null)
			return null;
		builder.Build(index, o);
		ITile tile = o.GetComponent<_SideScrollingTile>();
		if (tile != null)
			tile.Attach(parent);
		return tile;
	}

	public override void Delete(ITile tile) {
		tile.Dettach();
		MonoSingleton<_GamePool>.Instance.Delete(_GamePool.Type.ScrollingTile, tile.Object);
	}
}

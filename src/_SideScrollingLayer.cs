/*
 * Keeps a row of tiles covering the main camera's orthographic view along x. Each Update caches
 * the edges and indices of the end tiles, deletes tiles lying fully off either side, and then asks
 * the TileCreator for tiles with the next lower or higher index. New tiles are laid edge to edge
 * until the view is covered or the creator returns null. The add and remove helpers keep the
 * cached edges in step with the list during the frame.
 */
using System.Collections.Generic;
using SELDELOR;
using UnityEngine;

public class _SideScrollingLayer : MonoBehaviour {
  /// <summary>
  /// Tiles in left-to-right order: the first node is the leftmost tile and the last node is the
  /// rightmost.
  /// </summary>
  LinkedList<ITile> tiles = new LinkedList<ITile>();
  public TileCreator creator;
  /// <summary>
  /// Passed as the y argument whenever a new tile is aligned.
  /// </summary>
  public int y = 100;

  /// <summary>
  /// Edges and indices of the end tiles, rebuilt by Prepare each frame and updated as tiles are
  /// added or removed within that frame.
  /// </summary>
  float firstTileLeft;
  float firstTileRight;
  float lastTileRight;
  float lastTileLeft;
  int firstTileIndex;
  int lastTileIndex;
  ITile leftMostTile;
  ITile rightMostTile;
  /// <summary>
  /// View rectangle captured by Prepare and used by the three tiling passes of the same frame.
  /// </summary>
  Rect viewRect;

  void Start() {
  }

  void Update() {
    Prepare();
    UpdateTiles();
  }

  void UpdateTiles()
  {
    // Tiles are removed before new ones are added, so new tiles are laid against the edges of
    // tiles that stay in view.
    TearDownTiles(viewRect);
    TileLeftward(viewRect);
    TileRightward(viewRect);
  }

  bool Prepare()
  {
    bool isReady = false;
    firstTileLeft = 0;
    firstTileRight = 0;
    lastTileRight = 0;
    lastTileLeft = 0;
    firstTileIndex = 0;
    lastTileIndex = 0;

    // The view bounds are read again every frame so that camera movement is tracked.
    viewRect = Camera.main.OrthographicViewRect();
    // With an empty list, every edge stays 0, so tiling starts from x = 0: the leftward loop runs
    // only if 0 is at or right of the view's left side.
    if (tiles.IsEmpty()) {
      leftMostTile = null;
      rightMostTile = null;
    } else {
      leftMostTile = tiles.FirstValue();
      rightMostTile = tiles.LastValue();

      Rect rect = leftMostTile.Rect;
      firstTileIndex = leftMostTile.Index;
      firstTileLeft = rect.xMin;
      firstTileRight = rect.xMax;

      rect = rightMostTile.Rect;
      lastTileIndex = rightMostTile.Index;
      lastTileLeft = rect.xMin;
      lastTileRight = rect.xMax;

      isReady = true;
    }

    return isReady;
  }

  void TileLeftward(Rect viewRect)
  {
    // Loops until the left edge passes the view, or until the creator gives no tile.
    while (firstTileLeft >= viewRect.xMin){
      ITile tile =  NewTile(firstTileIndex - 1);
      if (tile != null)
      {
        // The tile is aligned to the current left edge and y, and AddFirstTile then reads its Rect
        // to move that edge outward, which is what lets the loop end.
        tile.Rect = tile.Rect.AlignMaxXMinY(firstTileLeft, y);
        AddFirstTile(tile);
      }
      else
      {
        break;
      }
    }
  }

  void TileRightward(Rect viewRect)
  {
    // Mirrors the leftward loop: it runs while the right edge has not passed the view's right side
    // and stops early when the creator returns null.
    while (lastTileRight <= viewRect.xMax)
    {
      ITile tile = NewTile(lastTileIndex + 1);
      if (tile != null)
      {
        // The tile is aligned to the current right edge, and AddLastTile moves that edge outward.
        tile.Rect = tile.Rect.AlignMinXMinY(lastTileRight, y);
        AddLastTile(tile);
      }
      else
      {
        break;
      }
    }
  }

  void TearDownTiles(Rect viewRect)
  {
    // A tile whose right edge is at or left of the view's left side is fully out of view. If no
    // tile follows, RemoveFirstTile leaves the edge fields as they were, so the empty check is
    // what ends the loop.
    while (firstTileRight <= viewRect.xMin && !tiles.IsEmpty()) {
      RemoveFirstTile();
    }

    // Likewise drops tiles whose left edge is at or right of the view's right side.
    while (lastTileLeft >= viewRect.xMax && !tiles.IsEmpty())
    {
      RemoveLastTile();
    }
  }

  /// <summary>
  /// Only the first-tile fields change here; the last-tile fields are refreshed by Prepare on the
  /// next Update.
  /// </summary>
  void AddFirstTile(ITile tile)
  {
    firstTileRight = tile.Rect.xMax;
    firstTileLeft = tile.Rect.xMin;
    firstTileIndex = tile.Index;
    tiles.AddFirst(tile); 
  }

  void AddLastTile(ITile tile)
  {
    lastTileLeft = tile.Rect.xMin;
    lastTileRight = tile.Rect.xMax;
    lastTileIndex = tile.Index;
    tiles.AddLast(tile);
  }

  void RemoveFirstTile()
  {
    // The left edge is first set to the removed tile's right edge; if a tile follows, all the
    // first-tile fields are then reloaded from it.
    firstTileLeft = firstTileRight;
    ITile tile = tiles.FirstValue();
    DeleteTile(tile);
    tiles.RemoveFirst();
    tile = tiles.FirstValue();
    if (tile != null)
    {
      firstTileLeft = tile.Rect.xMin;
      firstTileRight = tile.Rect.xMax;
      firstTileIndex = tile.Index;
    }
  }

  void RemoveLastTile()
  {
    // Mirror of the right-end logic in RemoveFirstTile: the right edge falls back to the removed
    // tile's left edge unless a following tile supplies new values.
    lastTileRight = lastTileLeft;
    ITile tile = tiles.LastValue();
    DeleteTile(tile);
    tiles.RemoveLast();
    tile = tiles.LastValue();
    if (tile != null)
    {
      lastTileLeft = tile.Rect.xMin;
      lastTileRight = tile.Rect.xMax;
      lastTileIndex = tile.Index;
    }
  }

  ITile NewTile(int index)
  {
    // New tiles are parented under this layer's transform, and a null return stops the tiling loop
    // that asked for it.
    return creator.New(index, transform);
  }

  void DeleteTile(ITile tile)
  {
    // Tiles go back to the same creator that made them.
    creator.Delete(tile);
  }
}

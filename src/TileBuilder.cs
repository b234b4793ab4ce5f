/*
 * Base component for scripts that set up a tile GameObject for a given index.
 */
using UnityEngine;

public abstract class TileBuilder : MonoBehaviour {
  public abstract void Build(int index, GameObject o);
}

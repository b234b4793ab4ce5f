/*
 * Base component that creates ITile instances by index under a parent transform and deletes them.
 */
using SELDELOR;
using UnityEngine;

public abstract class TileCreator : MonoBehaviour {
  public abstract ITile New(int index, Transform parent);

  public abstract void Delete(ITile tile);
}

/*
 * Group holding one current GameObject selection, changed through Select and DeSelect.
 */
using UnityEngine;

public interface ISelectableGroup
{
    void Select(GameObject o);
    void DeSelect();
    GameObject CurrentSelection { get; }
}

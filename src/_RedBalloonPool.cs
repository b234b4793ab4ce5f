/*
 * Inherits all pooling from _SimplePool unchanged; only the class name and its assigned prefab
 * differ.
 */
using UnityEngine;

public class _RedBalloonPool : _SimplePool {
}

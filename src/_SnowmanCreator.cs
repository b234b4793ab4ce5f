/*
 * Same as _SimpleCreator: instantiates prefab on New and destroys on Delete, with no reuse.
 */
using UnityEngine;
using SELDELOR;

public class _SnowmanCreator : _SimpleCreator {
}

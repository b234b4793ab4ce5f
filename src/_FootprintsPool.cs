/*
 * A plain _SimplePool subclass that _GamePool registers under Type.Footprints.
 */
using UnityEngine;

public class _FootprintsPool : _SimplePool
{
	public _FootprintsPool()
	{
	}
}

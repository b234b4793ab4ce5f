/*
 * A plain _SimplePool subclass that _GamePool registers under Type.Balloon.
 */
using UnityEngine;

public class _BalloonPool : _SimplePool
{
	public _BalloonPool()
	{
	}
}

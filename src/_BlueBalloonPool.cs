/// <summary>
/// A _SimplePool subclass with no members, registered for Type.BlueBalloon.
/// </summary>
public class _BlueBalloonPool : _SimplePool
{
	public _BlueBalloonPool()
	{
	}
}

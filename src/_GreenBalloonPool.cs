/// <summary>
/// A _SimplePool subclass with no members, registered for Type.GreenBalloon.
/// </summary>
public class _GreenBalloonPool : _SimplePool
{
	public _GreenBalloonPool()
	{
	}
}

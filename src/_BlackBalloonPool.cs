/// <summary>
/// A _SimplePool subclass with no members, registered for Type.BlackBalloon.
/// </summary>
public class _BlackBalloonPool : _SimplePool
{
	public _BlackBalloonPool()
	{
	}
}

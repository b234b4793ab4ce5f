/// <summary>
/// A _SimplePool subclass with no members, registered for Type.Explosion.
/// </summary>
public class _ExplosionPool : _SimplePool
{
	public _ExplosionPool()
	{
	}
}

/// <summary>
/// A _SimplePool subclass with no members, registered for Type.BigExplosion.
/// </summary>
public class _BigExplosionPool : _SimplePool
{
	public _BigExplosionPool()
	{
	}
}

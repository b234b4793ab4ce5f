/// <summary>
/// A _SimplePool subclass with no members, registered for Type.MatchFuse.
/// </summary>
public class _MatchFusePool : _SimplePool
{
	public _MatchFusePool()
	{
	}
}

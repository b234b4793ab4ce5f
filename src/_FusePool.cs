/// <summary>
/// A _SimplePool subclass with no members; NewFuse draws from it via Type.Fuse.
/// </summary>
public class _FusePool : _SimplePool
{
	public _FusePool()
	{
	}
}

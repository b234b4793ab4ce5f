/// <summary>
/// A _SimplePool subclass with no members, registered for Type.Firecracker.
/// </summary>
public class _FirecrackerPool : _SimplePool
{
	public _FirecrackerPool()
	{
	}
}

/// <summary>
/// A _SimplePool subclass with no members; _GamePool maps Type.Arrow to it.
/// </summary>
public class _ArrowPool : _SimplePool
{
	public _ArrowPool()
	{
	}
}

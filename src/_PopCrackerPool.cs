/// <summary>
/// A _SimplePool subclass with no members; _GamePool maps Type.PopCracker to it.
/// </summary>
public class _PopCrackerPool : _SimplePool
{
	public _PopCrackerPool()
	{
	}
}

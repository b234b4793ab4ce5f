/// <summary>
/// A plain _SimplePool subclass that _GamePool maps to Type.BombCracker.
/// </summary>
public class _BombCrackerPool : _SimplePool
{
	public _BombCrackerPool()
	{
	}
}

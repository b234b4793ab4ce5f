/// <summary>
/// A plain _SimplePool subclass that _GamePool maps to Type.MatchCracker.
/// </summary>
public class _MatchCrackerPool : _SimplePool
{
	public _MatchCrackerPool()
	{
	}
}

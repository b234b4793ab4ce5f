/// <summary>
/// A plain _SimplePool subclass that _GamePool maps to Type.MatchCrackerBonus.
/// </summary>
public class _MatchCrackerBonusPool : _SimplePool
{
	public _MatchCrackerBonusPool()
	{
	}
}

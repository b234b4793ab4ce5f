/// <summary>
/// A _SimplePool subclass with no members, registered for Type.PopCrackerBonus.
/// </summary>
public class _PopCrackerBonusPool : _SimplePool
{
	public _PopCrackerBonusPool()
	{
	}
}

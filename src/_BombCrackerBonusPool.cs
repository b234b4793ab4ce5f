/// <summary>
/// A plain _SimplePool subclass that _GamePool maps to Type.BombCrackerBonus.
/// </summary>
public class _BombCrackerBonusPool : _SimplePool
{
	public _BombCrackerBonusPool()
	{
	}
}

using UnityEngine;

public class _AttackerPoolTypeCreator : _RandomGamePoolTypeCreator {
	/// <summary>
	/// Create the specified level.
	/// </summary>
	/// <param name="level">Level.</param>
	public override _GamePool.Type Create(int level){
		return base.Create(level);
	}
}

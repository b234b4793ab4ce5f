using UnityEngine;

public class _AttackerPoolTypeCreator : _RandomGamePoolTypeCreator {
	/// <summary>
	/// Create the specified level.
	/// </summary>
	/// <param name="level">Level.</param>
	public override _GamePool.Type Create(int level){
		// Starts from defaultType, but base.Create always replaces it.
		_GamePool.Type type = defaultType;
		type = base.Create(level);
		return type;
	}
}

/*
 * Returns the one configured pool type, whatever the level.
 */
using UnityEngine;

public class _SimpleGamePoolTypeCreator : _GamePoolTypeCreator {
	public _GamePool.Type type;

	public override _GamePool.Type Create(int level){
		return type;
	}
}

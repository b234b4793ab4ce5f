/*
 * Returns its object to the _GamePool pool for type when no camera renders it.
 */
using System;
using UnityEngine;

public class _GamePoolDeleteOnInvisible : MonoBehaviour
{
	public _GamePool.Type type;

	public _GamePoolDeleteOnInvisible()
	{
	}

	private void OnBecameInvisible()
	{
		MonoSingleton<_GamePool>.Instance.Delete(this.type, base.gameObject);
	}
}

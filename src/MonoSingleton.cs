/*
 * Instance is null until a subclass, like _GamePool, assigns instance.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : class
{
	protected static T instance;

	public static T Instance
	{
		get
		{
			return MonoSingleton<T>.instance;
		}
	}

	public MonoSingleton()
	{
	}
}

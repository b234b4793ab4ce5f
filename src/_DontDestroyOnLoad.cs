/*
 * Keeps the first object with this component alive across scene loads and destroys every later
 * one, using a static flag shared by all instances.
 */
using UnityEngine;

public class _DontDestroyOnLoad : MonoBehaviour
{
	static protected bool loaded = false;

	private void Start()
	{
		if (loaded)
		{
			Destroy (this.gameObject);
			return;
		}

		loaded = true;
		DontDestroyOnLoad (this.gameObject);
	}
}

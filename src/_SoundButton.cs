/*
 * Hooks a button's click so it plays one sound id through the sound manager singleton.
 * RequireComponent guarantees the Button that Start looks up.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class _SoundButton : MonoBehaviour {

	public _SoundManager.ID id;

	private void Start()
	{
		Button button = GetComponent<Button>();

		button.onClick.AddListener(PlaySound);
	}

	private void PlaySound()
	{
		MonoSingleton<_SoundManager>.Instance.Play(id);
	}
}

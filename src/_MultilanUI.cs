/*
 * Base for components that RefreshChildrenUILanguage finds and tells to show a language.
 */
using UnityEngine;

public abstract class _MultilanUI : MonoBehaviour
{
	protected _MultilanUI()
	{
	}

	public abstract void Refresh(SystemLanguage lan);
}

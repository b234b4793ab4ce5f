/*
 * Sets its Text component's string from the sibling _MultilanTexts entry for the given language,
 * falling back to defaultText.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(_MultilanTexts))]
[RequireComponent(typeof(Text))]
public class _MultilanUIText : _MultilanUI
{
	public _MultilanUIText()
	{
	}

	public override void Refresh(SystemLanguage lan)
	{
		_MultilanTexts texts = base.GetComponent<_MultilanTexts>();
		Text text = base.GetComponent<Text>();
		if (texts != null && text != null)
		{
			text.text = texts.Text(lan);
		}
	}
}

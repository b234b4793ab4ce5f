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
		_MultilanTexts component = base.GetComponent<_MultilanTexts>();
		Text text = base.GetComponent<Text>();
		if (component != null && text != null)
		{
			text.text = component.Text(lan);
		}
	}
}

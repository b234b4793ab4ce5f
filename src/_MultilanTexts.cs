/*
 * Holds a per-language string table with defaultText as fallback. SysLanText matches the device
 * language and Text matches a given one, each searching texts through SELDELOR.Extensions.Find.
 */
using System;
using UnityEngine;

public class _MultilanTexts : MonoBehaviour
{
	public string defaultText;

	public _MultilanTexts.LanInfo[] texts;

	public _MultilanTexts()
	{
	}

	public string SysLanText()
	{
		string text = defaultText;
		SystemLanguage systemLanguage = Application.systemLanguage;
		_MultilanTexts.LanInfo lanInfo;
		if (SELDELOR.Extensions.Find<_MultilanTexts.LanInfo>(texts, (_MultilanTexts.LanInfo info) => info.language == systemLanguage, out lanInfo))
		{
			text = lanInfo.text;
		}
		return text;
	}

	public string Text(SystemLanguage lan)
	{
		string text = defaultText;
		_MultilanTexts.LanInfo lanInfo;
		if (SELDELOR.Extensions.Find<_MultilanTexts.LanInfo>(texts, (_MultilanTexts.LanInfo info) => info.language == lan, out lanInfo))
		{
			text = lanInfo.text;
		}
		return text;
	}

	/// <summary>
	/// Serializable so entries can be edited as an array in the inspector.
	/// </summary>
	[Serializable]
	public class LanInfo
	{
		public SystemLanguage language;

		public string text;

		public LanInfo()
		{
		}
	}
}

/*
 * Holds a per-language sprite table with a default fallback. SysLanSprite looks up the device's
 * current language and Sprite looks up a given one. Both search sprites with a language-matching
 * predicate through SELDELOR.Extensions.Find, and return defaultSprite when it reports no match.
 */
using System;
using UnityEngine;

public class _MultilanSprites : MonoBehaviour
{
	public Sprite defaultSprite;

	public _MultilanSprites.LanInfo[] sprites;

	public _MultilanSprites()
	{
	}

	public Sprite SysLanSprite()
	{
		Sprite sprite = defaultSprite;
		SystemLanguage systemLanguage = Application.systemLanguage;
		_MultilanSprites.LanInfo lanInfo;
		if (SELDELOR.Extensions.Find<_MultilanSprites.LanInfo>(sprites, (_MultilanSprites.LanInfo info) => info.language == systemLanguage, out lanInfo))
		{
			sprite = lanInfo.sprite;
		}
		return sprite;
	}

	public Sprite Sprite(SystemLanguage lan)
	{
		Sprite sprite = defaultSprite;
		_MultilanSprites.LanInfo lanInfo;
		if (SELDELOR.Extensions.Find<_MultilanSprites.LanInfo>(sprites, (_MultilanSprites.LanInfo info) => info.language == lan, out lanInfo))
		{
			sprite = lanInfo.sprite;
		}
		return sprite;
	}

	[Serializable]
	public class LanInfo
	{
		public SystemLanguage language;

		public Sprite sprite;

		public LanInfo()
		{
		}
	}
}

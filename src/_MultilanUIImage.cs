/*
 * Sets its Image's sprite from the sibling _MultilanSprites entry for the given language.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(_MultilanSprites))]
[RequireComponent(typeof(Image))]
public class _MultilanUIImage : _MultilanUI
{
	public bool setNativeSize = true;

	public _MultilanUIImage()
	{
	}

	public override void Refresh(SystemLanguage lan)
	{
		_MultilanSprites sprites = base.GetComponent<_MultilanSprites>();
		Image image = base.GetComponent<Image>();
		if (sprites != null && image != null)
		{
			image.sprite = sprites.Sprite(lan);
			// Resizes the rect to the sprite's pixel size, so sprites of different sizes aren't
			// stretched.
			if (setNativeSize)
			{
				image.SetNativeSize();
			}
		}
	}
}

/*
 * PlayMaker actions that pick, save and apply a SystemLanguage: one loads it from PlayerPrefs with
 * a fallback, one maps it through paired from/to lists, one saves it as an integer, and two push
 * it to the UI. Saving and loading meet only through the shared PlayerPrefs key, which both reset
 * to "Language". The UI actions either walk a whole hierarchy calling each _MultilanUI.Refresh, or
 * set one Image's sprite from its _MultilanSprites table.
 */
using System;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class DebugLogLanguageName : FsmStateAction
	{
		[RequiredField]
		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum language;

		public DebugLogLanguageName()
		{
		}

		public override void OnEnter()
		{
			Debug.Log(string.Concat("DebugLogLanguageName: ", language));
			base.Finish();
		}

		public override void Reset()
		{
			language = null;
		}
	}

	public class LoadPlayerPrefLanguage : FsmStateAction
	{
		[RequiredField]
		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum defaultLan;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum storeLanguage;

		[RequiredField]
		public FsmString PlayerPrefLanKey = "Language";

		public LoadPlayerPrefLanguage()
		{
		}

		public override void OnEnter()
		{
			// GetInt returns the fallback only when the key is missing, so the default language is
			// passed as its integer value; e.g. with nothing saved and defaultLan set to English,
			// English comes back after the cast to the enum.
			int saved = PlayerPrefs.GetInt(PlayerPrefLanKey.Value, Convert.ToInt32(defaultLan.Value));
			storeLanguage.Value = (SystemLanguage)saved;
			base.Finish();
		}

		public override void Reset()
		{
			PlayerPrefLanKey = "Language";
			storeLanguage = null;
		}
	}

	public class RefreshChildrenUILanguage : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum language;

		public RefreshChildrenUILanguage()
		{
		}

		public override void OnEnter()
		{
			this.Refresh(base.Fsm.GetOwnerDefaultTarget(gameObject));
			base.Finish();
		}

		private void Refresh(GameObject o)
		{
			// Depth-first, parent before children; objects without a _MultilanUI are passed
			// through, so their descendants are still reached.
			if (o != null)
			{
				_MultilanUI ui = o.GetComponent<_MultilanUI>();
				if (ui != null)
				{
					ui.Refresh((SystemLanguage)language.Value);
				}
				int childCount = o.transform.childCount;
				for (int i = 0; i < childCount; i++)
				{
					Refresh(o.transform.GetChild(i).gameObject);
				}
			}
		}

		public override void Reset()
		{
			gameObject = null;
		}
	}

	public class RefreshUIImageLanguage : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault uiImage;

		[RequiredField]
		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum language;

		public RefreshUIImageLanguage()
		{
		}

		public override void OnEnter()
		{
			GameObject ownerDefaultTarget = base.Fsm.GetOwnerDefaultTarget(uiImage);
			if (ownerDefaultTarget != null)
			{
				_MultilanSprites sprites = ownerDefaultTarget.GetComponent<_MultilanSprites>();
				UnityEngine.UI.Image image = ownerDefaultTarget.GetComponent<UnityEngine.UI.Image>();
				// Both components must be on the same object; if either is absent the sprite is
				// left as it was.
				if (sprites != null && image != null)
				{
					image.sprite = sprites.Sprite((SystemLanguage)language.Value);
				}
			}
		}

		public override void Reset()
		{
			uiImage = null;
			language = null;
		}
	}

	/// <summary>
	/// Stores in storeLanguage the value in "to" at the same index as the language's first match in
	/// "from"; a language with no match is stored unchanged. The from and to arrays are paired by
	/// index, so they must have the same length.
	/// </summary>
	public class RemapLanguage : FsmStateAction
	{
		[RequiredField]
		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum language;

		[CompoundArray("Remap", "from", "to")]
		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum[] from;

		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum[] to;

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum storeLanguage;

		public RemapLanguage()
		{
		}

		public override void OnEnter()
		{
			Remap();
			base.Finish();
		}

		private int Find(Enum e)
		{
			int index = -1;
			int i = 0;
			while (i < from.Length)
			{
				// Compares the boxed enum values with Equals, so only the same value matches; e.g.
				// from = [French, German] and German gives index 1, and to[1] is stored.
				if (!from[i].Value.Equals(e))
				{
					i++;
				}
				else
				{
					index = i;
					break;
				}
			}
			return index;
		}

		private void Remap()
		{
			int index = Find(language.Value);
			storeLanguage.Value = index >= 0 ? to[index].Value : language.Value;
		}

		public override void Reset()
		{
			language = null;
			from = null;
			to = null;
			storeLanguage = null;
		}
	}

	public class SavePlayerPrefLanguage : FsmStateAction
	{
		[RequiredField]
		[ObjectType(typeof(SystemLanguage))]
		public FsmEnum language;

		[RequiredField]
		public FsmString PlayerPrefLanKey = "Language";

		public SavePlayerPrefLanguage()
		{
		}

		public override void OnEnter()
		{
			// Stored as the enum's integer value, the form LoadPlayerPrefLanguage reads back under
			// the same key.
			PlayerPrefs.SetInt(PlayerPrefLanKey.Value, Convert.ToInt32(language.Value));
			base.Finish();
		}

		public override void Reset()
		{
			PlayerPrefLanKey = "Language";
			language = null;
		}
	}
}

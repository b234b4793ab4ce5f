/*
 * Writes storeScore as an integer under the key "Kids" in ES2 file storage, scoped by tag;
 * LoadScore reads the same key and tag back.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class SaveScore : FsmStateAction
	{
		[RequiredField]
		public FsmString tag;

		[RequiredField]
		public FsmInt storeScore;

		public SaveScore()
		{
		}

		public override void OnEnter()
		{
			ES2Settings settings = new ES2Settings()
			{
				saveLocation = ES2Settings.SaveLocation.File,
				tag = tag.Value
			};
			ES2.Save<int>(storeScore.Value, "Kids", settings);
			base.Finish();
		}

		public override void Reset()
		{
			storeScore = null;
			tag = null;
		}
	}
}

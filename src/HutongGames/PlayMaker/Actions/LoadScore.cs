/*
 * Reads the integer saved under the key "Kids" in ES2 file storage, scoped by the given tag, into
 * score; an absent entry yields 0. The value is logged before finishing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class LoadScore : FsmStateAction
	{
		[RequiredField]
		public FsmInt score;

		[RequiredField]
		public FsmString tag;

		public LoadScore()
		{
		}

		public override void OnEnter()
		{
			ES2Settings settings = new ES2Settings()
			{
				saveLocation = ES2Settings.SaveLocation.File,
				tag = tag.Value
			};
			if (!ES2.Exists("Kids", settings))
			{
				score.Value = 0;
			}
			else
			{
				score.Value = ES2.Load<int>("Kids", settings);
			}
			Debug.Log(string.Concat("LoadScore:", score.Value));
			base.Finish();
		}

		public override void Reset()
		{
			score = null;
			tag = null;
		}
	}
}

/*
 * Initializes Unity Ads with the game id when the platform supports it, passing true for test
 * mode. It finishes either way.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.Advertisements;

namespace HutongGames.PlayMaker.Actions
{
	public class UnityAdsInitialize : FsmStateAction
	{
		[RequiredField]
		public string gameId = "YOUR_UNITY_ADS_GAME_ID";

		public override void OnEnter()
		{
			if (Advertisement.isSupported)
			{
				Advertisement.Initialize(gameId, true);
			}

			Finish();
		}

		public override void Reset()
		{
			gameId	= null;
		}
	}
}

/*
 * Adds rewardedAmount to the coin center when the state is entered. The int cast truncates toward
 * zero, so 2.9 adds 2.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	public class RewardedCoins : FsmStateAction {
		[RequiredField]
		public FsmFloat rewardedAmount;

		[RequiredField]
		public _CoinCenter coinCenter;

		public override void OnEnter () {
			if (rewardedAmount != null && coinCenter != null) {
				coinCenter.AddCoins ((int)rewardedAmount.Value);
			}
			Finish ();
		}

		public override void Reset () {
			rewardedAmount = null;
			coinCenter = null;
		}
	}
}

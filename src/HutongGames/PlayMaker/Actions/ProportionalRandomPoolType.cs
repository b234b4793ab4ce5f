/*
 * Picks a _GamePool.Type at random, weighted by the configured proportions, and stores it in
 * storePoolType when the state is entered. PoolProportion adapts each inspector entry to
 * ProportionalRandomizer's IProportion interface. defaultType is passed to Gen together with the
 * table.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions {
	/// <summary>
	/// 随机产生子弹的类型
	/// </summary>
	public class ProportionalRandomPoolType : FsmStateAction {
		[System.Serializable]
		public class PoolProportion : ProportionalRandomizer<_GamePool.Type>.IProportion {
			public _GamePool.Type type;
			public float proportion;

			#region IProportion implementation

			public _GamePool.Type Type () {
				return type;
			}

			public float Proportion () {
				return proportion;
			}

			#endregion
		}

		[RequiredField]
		[ObjectType (typeof(_GamePool.Type))]
		public FsmEnum storePoolType;

		public _GamePool.Type defaultType;
		public PoolProportion[] proportions = null;

		/// <summary>
		/// A single randomizer per action instance, reused on every entry to the state.
		/// </summary>
		ProportionalRandomizer<_GamePool.Type> randomizer = new ProportionalRandomizer<_GamePool.Type> ();

		public override void OnEnter () {
			storePoolType.Value = randomizer.Gen (defaultType, proportions);

			Finish ();
		}

		public override void Reset () {
			storePoolType = null;
			proportions = null;
		}
	}
}

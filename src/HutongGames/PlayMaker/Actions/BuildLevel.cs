using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Generate a level with the _LevelGenerator of the builder.
	/// </summary>
	public class BuildLevel : FsmStateAction {
		/// <summary>
		/// : _LevelGenerator or derived classes.
		/// </summary>
		[RequiredField]
		public FsmOwnerDefault builder;

		/// <summary>
		/// : Current level number.
		/// </summary>
		[RequiredField]
		public FsmInt level;

		/// <summary>
		/// : Area of current level.
		/// </summary>
		[RequiredField]
		public FsmRect levelArea;

		/// <summary>
		/// Finishes at once; generators that use coroutines keep spawning after this state has
		/// left.
		/// </summary>
		public override void OnEnter(){
			GameObject go = Fsm.GetOwnerDefaultTarget(builder);
			if(go != null){
				_LevelGenerator lvlGen = go.GetComponent<_LevelGenerator>();
				if(lvlGen != null){
					// Missing components are skipped silently.
					lvlGen.Generate(level.Value, levelArea.Value);
				}
			}
			Finish();
		}

		public override void Reset(){
			builder = null;
			level = null;
			levelArea = null;
		}
	}
}

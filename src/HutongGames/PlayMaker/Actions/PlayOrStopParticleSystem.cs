/*
 * Starts or stops the ParticleSystem on the target GameObject when the state is entered, then
 * finishes at once. Both playing and stopping pass withChildren, and a stop uses the chosen stop
 * behavior when one is set.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class PlayOrStopParticleSystem : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault target;
		public bool play = true;
		[ObjectType(typeof(ParticleSystemStopBehavior))]
		public FsmEnum stopBehavior;
		public bool withChildren = true;

		public override void OnEnter()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget(target);

			ParticleSystem particleSystem = go.GetComponent<ParticleSystem>();
			
			if(particleSystem != null)
			{
				if(play)
				{
					particleSystem.Play (withChildren);
				}
				else
				{
					// A null FsmEnum, as left by Reset, falls back to Stop with only the children
					// flag.
					if(stopBehavior != null)
					{
						particleSystem.Stop (withChildren, (ParticleSystemStopBehavior)stopBehavior.Value);
					}
					else
					{
						particleSystem.Stop (withChildren);
					}
				}
			}

			Finish ();
		}

		public override void Reset ()
		{
			target = null;
			stopBehavior = null;
			play = true;
			withChildren = true;
		}
	}
}

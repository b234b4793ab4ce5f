using System;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Throw firecracker by applying a force to the firecracker in the direction and with the magnitude we specified.
	/// </summary>
	public class KidThrowAway : FsmStateAction {
		[RequiredField]
		public FsmGameObject firecracker;
		
		[RequiredField]
		public FsmVector2	throwingDirection;
		
		[RequiredField]
		public FsmFloat		throwingMagnitude;

		/// <summary>
		/// The impulse equals direction times forceFactor times magnitude, so a magnitude of 30
		/// with factor 10 gives 300 along the unit direction.
		/// </summary>
		public float forceFactor = 10f;

		/// <summary>
		/// Spin is in degrees per second; both limits are negative, so the firecracker always spins
		/// clockwise.
		/// </summary>
		public float minSpin = -720f;

		public float maxSpin = -90f;

		public override void OnEnter(){
			GameObject f = firecracker.Value;
			Vector2 dir = throwingDirection.Value;
			if(f != null){
				Rigidbody2D body = f.GetComponent<Rigidbody2D>();
				if(body != null){
					// This is an impulse, applied as one instant change in velocity.
					body.AddForce(dir * forceFactor * throwingMagnitude.Value, ForceMode2D.Impulse);
					// Gravity is turned on here, so the firecracker is expected to hang still
					// until it is thrown.
					body.gravityScale = 1f;
					// Random.Range with floats picks a value from minSpin to maxSpin.
					body.angularVelocity = UnityEngine.Random.Range(minSpin, maxSpin);
				}
			}
			Finish();
		}

		public override void Reset(){
			firecracker = null;
			throwingDirection = null;
			forceFactor = 10f;
		}
	}
}

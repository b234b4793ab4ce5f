/*
 * Clamps an aim vector held in FSM variables and finishes at once. The angle is limited to
 * minAngle..maxAngle and rebuilt as a unit vector, and the magnitude is limited to
 * 0..maxMagnitude.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions
{
	public class ArrowLimits : FsmStateAction
	{
		[RequiredField]
		public FsmVector2 direction;

		[RequiredField]
		public FsmFloat magnitude;

		public float maxMagnitude;

		public float minAngle;
		public float maxAngle;

		public override void OnEnter()
		{
			float angle = this.direction.Value.Angle ();
			angle = Mathf.Clamp (angle, minAngle, maxAngle);

			Vector2 clamped;
			// The angle is converted with Deg2Rad, so it is treated as degrees; an angle clamped
			// to 90 becomes (0, 1).
			float radians = angle * Mathf.Deg2Rad;
			clamped.x = Mathf.Cos (radians);
			clamped.y = Mathf.Sin (radians);
			this.direction.Value = clamped;

			this.magnitude.Value = Mathf.Clamp (this.magnitude.Value, 0f, maxMagnitude);

			Finish();
		}

		public override void Reset()
		{
			this.direction = null;
			this.magnitude = null;
		}
	}
}

using UnityEngine;
using UnityEngine.Events;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Aim action for player to aim.
	/// </summary>
	public class KidAimAction : FsmStateAction {
		/// <summary>
		/// Aim start point. 
		/// </summary>
		[RequiredField]
		public FsmVector2 aimStart;
		
		/// <summary>
		/// The ID of the finger.
		/// </summary>
		[RequiredField]
		public FsmInt fingerID;

		/// <summary>
		/// Reference of the firecracker game object.
		/// </summary>
		[RequiredField]
		public FsmGameObject firecracker;

		/// <summary>
		/// Reference of the arrow for aiming.
		/// </summary>
		[RequiredField]
		public FsmGameObject arrow;

		/// <summary>
		/// Store the calculated aim direction.
		/// </summary>
		[RequiredField]
		public FsmVector2 storeDirection;

		/// <summary>
		/// Store the calculated aim magnitude.
		/// </summary>
		[RequiredField]
		public FsmFloat storeMagnitude;

		[RequiredField]
		public FsmEvent eventThrow;
		

		/// <summary>
		/// minMagnitude starts at 2 here but Reset sets it to 5, so the value depends on whether
		/// Reset ran.
		/// </summary>
		public float minMagnitude = 2f;
		public float maxMagnitude = 30f;
		/// <summary>
		/// Angle limits in degrees, measured from the positive X axis.
		/// </summary>
		public float minAngle = -30f;
		public float maxAngle = 90f;


		private Vector2 startPoint;
		private GameObject cracker;
		private _Arrow arrowScript;


		public override void OnEnter() {
			startPoint = aimStart.Value;
			cracker = firecracker.Value;
			// Cached once per entry; OnUpdate expects arrow to carry an _Arrow component.
			arrowScript = arrow.Value.GetComponent<_Arrow>();
		}

		public override void OnExit() {

		}

		public override void Reset() {
			aimStart = null;
			fingerID = null;
			storeDirection = null;
			storeMagnitude = null;
			eventThrow = null;

			firecracker = null;
			arrow = null;
			// Gives 5, not the field default of 2.
			minMagnitude = 5f;
			maxMagnitude = 30f;
			minAngle = -30f;
			maxAngle = 90f;
		}

		public override void OnUpdate(){
			bool touchBegan = false;
			bool touchEnded = false;
			// A touch is read only while the aiming finger is down, so no event fires without it.
			int index = TouchIndex(fingerID.Value);
			if (index >= 0){
				// fingerID is the fingerId KidWaitIgnite stored; its index shifts as other fingers lift.
				Touch t = Input.GetTouch(index);

				// Despite its name, touchBegan is true only while the finger is moving.
				touchBegan = t.phase == TouchPhase.Moved;
				touchEnded = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
				
				// Aiming updates on drag and on release, so the throw uses the final finger
				// position.
				if(touchBegan || touchEnded){
					Aim(t.position);
				}

				Debug.Log("touch.position: " + t.position);
			}

			// Release or cancel throws with the last stored direction and magnitude.
			if(touchEnded){
				// Fire firecracker.
				Fsm.Event(eventThrow);
				Finish();
			}
		}
		
		/// <summary>
		/// Returns the index of the touch with this fingerId, or -1 if that finger is not down.
		/// </summary>
		int TouchIndex(int id){
			for(int i = 0; i < Input.touchCount; i ++){
				if(Input.GetTouch(i).fingerId == id){
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Pulling back throws forward, because the direction runs from the finger toward the start
		/// point.
		/// </summary>
		void Aim(Vector2 inputPosition) {
			// Screen position.
			Vector2 p = (Vector2)Camera.main.ScreenToWorldPoint(inputPosition);
			Debug.DrawLine(startPoint, p);
			
			// Direction.
			Vector2 dir = startPoint - p;
			
			storeDirection.Value = LimitDirection(dir.normalized);
			storeMagnitude.Value = LimitMagnitude(dir.magnitude);
			
			Aim(storeDirection.Value, storeMagnitude.Value);
		}

		void Aim( Vector2 dir, float mag ) {
			arrowScript.Aim(dir, mag);
			RotateFirecracker(dir);
		}
		
		void RotateFirecracker(Vector2 dir){
			// Keeps the current forward axis and turns the firecracker's up axis toward the aim
			// direction.
			cracker.transform.localRotation = Quaternion.LookRotation(cracker.transform.forward, dir.normalized);
		}
		
		/// <summary>
		/// Clamps the angle and rebuilds a unit vector, e.g. -60° becomes -30°, giving (0.87,
		/// -0.5).
		/// </summary>
		Vector2 LimitDirection(Vector2 dir){
			// Angle() is an extension method, taken here to be in degrees like the clamp bounds.
			float a = dir.Angle();
			a = Mathf.Clamp(a, minAngle, maxAngle);
			dir.x = Mathf.Cos(a * Mathf.Deg2Rad);
			dir.y = Mathf.Sin(a * Mathf.Deg2Rad);
			return dir;
		}
		
		float LimitMagnitude(float mag){
			return Mathf.Clamp(mag, minMagnitude, maxMagnitude);
		}
	}
}

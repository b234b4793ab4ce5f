using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Wait player to ignite the firecracker.
	/// </summary>
	public class KidWaitIgnite : FsmStateAction {		
		/// <summary>
		/// Stored in world space, which is what KidAimAction reads as aimStart.
		/// </summary>
		[RequiredField]
		public FsmVector2 storeStartPoint;
		
		public FsmInt fingerID;
		
		[RequiredField]
		public FsmEvent eventIgnite;

		private Rect effectiveRect;

		/// <summary>
		/// Only touches on the left half of the screen can start aiming, measured in screen pixels
		/// from the bottom left.
		/// </summary>
		public override void OnEnter(){
			effectiveRect.position = Vector2.zero;
			effectiveRect.width = Screen.width * 0.5f;
			effectiveRect.height = Screen.height;
		}

		public override void Reset(){
			storeStartPoint = null;
			fingerID = null;
		}

		public override void OnUpdate(){
			if ( Input.touchCount > 0){
				Debug.Log("Input.touchCount > 0");
				Debug.Log("!EventSystem.current.IsPointerOverGameObject()");
				// The event is sent every frame a matching touch exists, but such a touch only
				// matches in its Began frame.
				int aimFinger = FindAimFinger();
				if(aimFinger >= 0){
					Debug.Log("Aim Finger: " + aimFinger);
					Vector2 p = (Vector2)Camera.main.ScreenToWorldPoint(Input.GetTouch(aimFinger).position);
					storeStartPoint.Value = p;
					// Stores the touch's fingerId, which KidAimAction looks up among the touches, as
					// indexes shift when another finger lifts.
					fingerID.Value = Input.GetTouch(aimFinger).fingerId;
					Fsm.Event(eventIgnite);
				}
			}
		}

		/// <summary>
		/// Returns the first touch that began this frame, is not over a UI element, and lies in
		/// effectiveRect, or -1 if there is none.
		/// </summary>
		int FindAimFinger(){
			for(int i = 0; i < Input.touchCount; i ++){
				// The pointer id of a touch is its fingerId.
				if(!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId)){
					if(Input.GetTouch(i).phase == TouchPhase.Began){
						Debug.Log(string.Format("effectiveRect: {0}. point: {1}", effectiveRect, Input.GetTouch(i).position));
						if(effectiveRect.Contains(Input.GetTouch(i).position)){
							return i;
						}
					}
				}
			}
			return -1;
		}
	}
}

/*
 * Turns left mouse button input into a drag gesture in world space and reports it to another FSM
 * as events. Pressing sends the ignite event and records the press point. Each later frame while
 * the button is held sends aim, and the release frame sends throw. Both carry the drag direction
 * and length in the event data.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	public class AimInput : FsmStateAction
	{
		[RequiredField]
		public FsmEventTarget player;

		[RequiredField]
		public FsmEvent igniteEvent;

		[RequiredField]
		public FsmEvent aimEvent;

		[RequiredField]
		public FsmEvent throwEvent;

		/// <summary>
		/// Null until the first press in this state, so holding or releasing a button that was
		/// pressed earlier sends nothing.
		/// </summary>
		private Vector2? startPoint;
		private Vector2 endPoint;

		public override void OnEnter()
		{
		}

		public override void Reset()
		{
			player		= null;
			startPoint	= null;
			endPoint	= Vector2.zero;
		}

		public override void OnUpdate()
		{
			if(Input.GetMouseButtonDown(0))
			{
				Fsm.Event(player, igniteEvent);
				startPoint = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
			else
			{
				bool isMouseButtonStill	= Input.GetMouseButton(0);
				bool isMouseButtonUp	= Input.GetMouseButtonUp(0);

				if(isMouseButtonStill||isMouseButtonUp)
				{
					if(this.startPoint!=null)
					{
						endPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);

						// Points from the current point back to the press point. A press at (0,0)
						// and a release at (3,-4) give (-3,4), which has length 5 and normalizes
						// to (-0.6,0.8).
						Vector2 direction	= (Vector2)startPoint - endPoint;
						float magnitude		= direction.magnitude;

						// Set before the event is sent so the receiving state can read them.
						Fsm.EventData.Vector2Data	= direction.normalized;
						Fsm.EventData.FloatData		= magnitude;

						if(isMouseButtonStill)
						{
							Fsm.Event(player, aimEvent);
							Debug.DrawLine(startPoint.Value, endPoint);
						}
						else
						{
							Fsm.Event(player, throwEvent);
							Debug.DrawLine(startPoint.Value, endPoint, Color.red);
						}
					}
				}
			}
		}
	}
}

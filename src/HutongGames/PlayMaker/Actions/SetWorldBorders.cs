/*
 * Keeps the left and right borders on the edges of the main camera's orthographic view, and
 * centres the ground horizontally at the player's start height. It runs on entry and again every
 * update without finishing, so the borders follow camera changes. Only the x positions change,
 * plus y for the ground.
 */
using UnityEngine;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions {
	public class SetWorldBorders : FsmStateAction {
		[RequiredField]
		public FsmVector2 playerStartPos;

		public GameObject leftBorder;
		public GameObject rightBorder;
		public GameObject ground;

		Transform leftBorderTransform = null;
		Transform rightBorderTransform = null;
		Transform groundTransform = null;

		public override void OnEnter () {
			// The transforms are cached here, so all three GameObjects must be assigned before the
			// state is entered.
			leftBorderTransform = leftBorder.transform;
			rightBorderTransform = rightBorder.transform;
			groundTransform = ground.transform;

			Set ();
		}

		void Set () {
			Rect rect = UnityExtensions.OrthographicViewRect (Camera.main);

			Vector2 leftBorderPos = leftBorderTransform.position;
			leftBorderPos.x = rect.xMin;
			leftBorderTransform.position = leftBorderPos;

			Vector2 rightBorderPos = rightBorderTransform.position;
			rightBorderPos.x = rect.xMax;
			rightBorderTransform.position = rightBorderPos;

			Vector2 groundPos = groundTransform.position;
			groundPos.x = rect.center.x;
			groundPos.y = playerStartPos.Value.y;
			groundTransform.position = groundPos;
		}

		public override void OnUpdate () {
			Set ();
		}
	}
}

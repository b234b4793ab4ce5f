using UnityEngine;
using SELDELOR;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Calculating position and area of next level.
	/// </summary>
	public class NextLevelArea : FsmStateAction {
		/// <summary>
		/// Reference of the player User.
		/// </summary>
		[RequiredField]
		public FsmGameObject player;

		/// <summary>
		/// Spawn position of the player.
		/// </summary>
		[RequiredField]
		public FsmVector2 playerStartPos;

		/// <summary>
		/// Store the position of next level area.
		/// </summary>
		[RequiredField]
		public FsmVector3 storeDest;

		/// <summary>
		/// Store next level area.
		/// </summary>
		[RequiredField]
		public FsmRect storeArea;

		/// <summary>
		/// The distance between next area and current area.
		/// </summary>
		public float distance = 100f;

		/// <summary>
		/// With no player, storeDest and storeArea keep their old values.
		/// </summary>
		public override void OnEnter() {
			GameObject p = player.Value;
			if(p != null){
				Vector2 pos = p.transform.position;
				Vector2 dest = pos;
				dest.x += distance;
				storeDest.Value = dest;
				// storeDest is a Vector3, so dest gets z = 0.
				storeArea.Value = LevelArea(dest);
			}
			Finish();
		}
		
		/// <summary>
		/// The area's left edge is at dest and runs half a view width to the right, less the
		/// player's start X, from the player's start height up to the top of the view.
		/// </summary>
		Rect LevelArea(Vector2 dest){
			Vector2 playerPos = playerStartPos.Value;
			Rect viewRect = Camera.main.OrthographicViewRect();
			Rect area = Rect.zero;
			area.xMin = dest.x;
			area.xMax = dest.x + viewRect.width * 0.5f - playerPos.x;
			area.yMin = playerPos.y;
			// The top is half the view height with no camera offset, so the camera is assumed to
			// be centered at y = 0.
			area.yMax = viewRect.height * 0.5f;
			return area;
		}
		
		/// <summary>
		/// storeDest is not cleared here.
		/// </summary>
		public override void Reset() {
			player = null;
			playerStartPos = null;
			storeArea = null;
			distance = 100f;
		}
	}
}

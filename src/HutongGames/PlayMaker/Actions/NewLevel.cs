/*
 * Lays out the next stretch of level ahead of the player. It makes sure storeEnemies holds an
 * Enemies list and sets the destination distance units to the right of the player's current
 * position. From that destination and the camera view it derives a level rect, then fills a
 * shrunken copy of that rect with 10 to 19 balloons of random colour from the _GamePool. Without a
 * player object, only the Enemies list is set up.
 */
using SELDELOR;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class NewLevel : FsmStateAction
	{
		[RequiredField]
		public FsmInt levelNum;

		[RequiredField]
		public FsmGameObject player;

		[RequiredField]
		public FsmVector2 playerStartPos;

		[RequiredField]
		public FsmVector2 castPointOffset;

		[RequiredField]
		public FsmGameObject storeLevel;

		[RequiredField]
		public FsmVector3 storeDestination;

		[RequiredField]
		[ObjectType(typeof(Enemies))]
		public FsmObject storeEnemies;

		private Enemies enemies;

		public float balloonAreaLeftGap = 20f;

		public float balloonAreaRightGap = 20f;

		public float balloonAreaTopGap = 20f;

		public float balloonAreaBottomGap = 70f;

		public float distance = 100f;

		public NewLevel()
		{
		}

		public override void OnEnter()
		{
			// Reuses the list already held by the variable, so repeated entries share it; a new
			// one is made only when the variable is empty or holds another type.
			this.enemies = this.storeEnemies.Value as Enemies;
			if (null == this.enemies)
			{
				this.enemies = new Enemies();
				this.storeEnemies.Value = this.enemies;
			}
			Debug.Log(string.Concat(new object[] { "screen size: ", Screen.width, ", ", Screen.height }));
			GameObject playerObject = this.player.Value;
			if (playerObject != null)
			{
				// The Vector2 drops z, so the stored destination has z = 0.
				Vector2 destination = playerObject.transform.position;
				destination.x += this.distance;
				this.storeDestination.Value = destination;
				Rect levelArea = this.LevelArea(destination);
				this.Build(this.levelNum.Value, levelArea);
			}
			base.Finish();
		}

		private Rect LevelArea(Vector2 dest)
		{
			Vector2 playerPos = this.playerStartPos.Value;
			Rect viewRect = Camera.main.OrthographicViewRect();
			Rect area = new Rect()
			{
				xMin = dest.x
			};
			// xMin is set first on an empty rect, and setting xMax then fixes the width; e.g.
			// dest.x 100, view width 20 and playerStartPos.x -5 give x from 100 to 115, with y
			// spanning the full view height around 0.
			area.xMax = dest.x + viewRect.width * 0.5f - playerPos.x;
			area.yMin = viewRect.height * -0.5f;
			area.yMax = viewRect.height * 0.5f;
			return area;
		}

		private void Build(int levelNum, Rect levelArea)
		{
			this.CreateEnemies(levelNum, levelArea);
			this.CreateProps(levelNum, levelArea);
		}

		private GameObject CreateBalloon(NewLevel.BalloonType type, Vector2 position)
		{
			GameObject balloon = MonoSingleton<_GamePool>.Instance.New(_GamePool.Type.Balloon);
			if (balloon != null)
			{
				balloon.transform.position = position;
				PlayMakerFSM fsm = balloon.GetComponent<PlayMakerFSM>();
				if (fsm != null)
				{
					FsmFloat fsmFloat = fsm.FsmVariables.FindFsmFloat("type");
					if (fsmFloat != null)
					{
						// The balloon's FSM reads its colour as a float, so the enum's ordinal is
						// written, from Red 0 to Black 3.
						fsmFloat.Value = (int)type;
					}
				}
			}
			return balloon;
		}

		private void CreateEnemies(int levelNum, Rect levelArea)
		{
		}

		private void CreateProps(int levelNum, Rect levelArea)
		{
			Rect balloonArea = this.BalloonArea(levelArea);
			int minCount = 10;
			int maxCount = 20;
			// The integer overload excludes the maximum, so 10 to 19 balloons are made.
			int count = UnityEngine.Random.Range(minCount, maxCount);
			for (int i = 0; i < count; i++)
			{
				this.NewBalloon(RectHelper.RandomPoint(balloonArea));
			}
		}

		private GameObject NewBalloon(Vector2 position)
		{
			float r = UnityEngine.Random.value;
			NewLevel.BalloonType type = NewLevel.BalloonType.Red;
			Debug.Log(string.Concat("r: ", r));
			// Thresholds are tested in order, so each acts as a cumulative bound; a roll at or
			// above BLACK keeps the Red default.
			if (r < Constants.BalloonPercentage.RED)
			{
				type = NewLevel.BalloonType.Red;
			}
			else if (r < Constants.BalloonPercentage.YELLOW)
			{
				type = NewLevel.BalloonType.Yellow;
			}
			else if (r < Constants.BalloonPercentage.BLUE)
			{
				type = NewLevel.BalloonType.Blue;
			}
			else if (r < Constants.BalloonPercentage.BLACK)
			{
				type = NewLevel.BalloonType.Black;
			}
			return this.CreateBalloon(type, position);
		}

		public override void Reset()
		{
		}

		/// <summary>
		/// E.g. a level area with x from 0 to 200 and y from -100 to 100 gives balloons x from 20
		/// to 180 and y from -30 to 80.
		/// </summary>
		private Rect BalloonArea(Rect levelArea)
		{
			Rect rect = new Rect()
			{
				xMin = levelArea.xMin + this.balloonAreaLeftGap
			};
			rect.xMax = levelArea.xMax - this.balloonAreaRightGap;
			rect.yMin = levelArea.yMin + this.balloonAreaBottomGap;
			rect.yMax = levelArea.yMax - this.balloonAreaTopGap;
			return rect;
		}

		private enum BalloonType
		{
			Red,
			Yellow,
			Blue,
			Black
		}
	}
}

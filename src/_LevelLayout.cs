/*
 * Base for components that give the position of the index-th spawned object inside a level area.
 */
using UnityEngine;

public abstract class _LevelLayout : MonoBehaviour {
	[System.Serializable]
	public struct Gaps
	{
		public float leftGap;
		public float rightGap;
		public float topGap;
		public float bottomGap;
		
		public static Gaps zero;
	}

	public abstract Vector2 PositionOf(int level, int index, Rect levelArea);
}

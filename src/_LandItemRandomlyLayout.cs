using UnityEngine;

public class _LandItemRandomlyLayout : _LevelLayout {
	/// <summary>
	/// Items will not spawn out of the leftmost (xmin of the level area) + this gap.
	/// </summary>
	public float leftGap;

	/// <summary>
	/// Items will not spawn out of the rightmost (xmax of the level area) - this gap.
	/// </summary>
	public float rightGap;

	/// <summary>
	/// The Y position is always levelArea.y, which is yMin, so items sit on the bottom edge.
	/// </summary>
	public override Vector2 PositionOf(int level, int index, Rect levelArea){
		float xMin = levelArea.xMin + leftGap;
		float xMax = levelArea.xMax - rightGap;
		Vector2 pos = levelArea.position;
		// If the gaps cross, so that xMin exceeds xMax, Range still returns a value between the
		// two.
		pos.x = UnityEngine.Random.Range(xMin, xMax);
		return pos;
	}
}

/*
 * Places each object at a random point of the level area shrunk by the gaps, ignoring level and
 * index.
 */
using UnityEngine;
using SELDELOR;

public class _RandomlyLayout : _LevelLayout {
	public Gaps gaps;

	public override Vector2 PositionOf(int level, int index, Rect levelArea){
		return Area(gaps, levelArea).RandomPoint();
	}
	
	/// <summary>
	/// Insets each edge by its gap, e.g. yMin 0 with bottomGap 2 becomes 2.
	/// </summary>
	Rect Area(Gaps gap, Rect levelArea){
		Rect area = Rect.zero;
		area.xMin = levelArea.xMin + gap.leftGap;
		area.xMax = levelArea.xMax - gap.rightGap;
		area.yMin = levelArea.yMin +gap.bottomGap;
		area.yMax = levelArea.yMax - gap.topGap;
		return area;
	}
}

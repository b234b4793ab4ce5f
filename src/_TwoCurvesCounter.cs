using UnityEngine;

/// <summary>
/// _LevelCounter that counts using two curves, "minCurve" and "maxCurve".
/// </summary>
public class _TwoCurvesCounter : _LevelCounter {
	public AnimationCurve minCurve;

	public AnimationCurve maxCurve;

	public override int Count(int level){
		float minCount = minCurve.Evaluate(level);
		float maxCount = maxCurve.Evaluate(level);
		// Both counts are truncated and max is then made inclusive, so 1.7 to 3.2 gives 1, 2 or 3.
		return UnityEngine.Random.Range((int)minCount, (int)maxCount + 1);
	}
}

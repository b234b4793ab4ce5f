using UnityEngine;

/// <summary>
/// _LevelCounter that count level via a curve.
/// </summary>
public class _CurveCounter : _LevelCounter {
	public AnimationCurve countCurve;

	public void Start() {
		
	}
	
	public override int Count(int level){
		// Evaluates the curve with the level as its time.
		float count = countCurve.Evaluate(level);
		// Casting truncates toward zero, so 3.9 becomes 3 and -0.5 becomes 0.
		return (int)count;
	}
}

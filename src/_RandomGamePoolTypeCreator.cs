/*
 * Picks a pool type at random by weight: ProportionalRandomizer draws a number in 0..1, walks the
 * running sum of the proportions to find the slot holding it, and falls back to defaultType when
 * none does.
 */
using UnityEngine;
using SELDELOR;

public class ProportionalRandomizer<T>{
	public interface IProportion{
		T Type();
		float Proportion();
	}
	
	public ProportionalRandomizer() {
	}

	/// <summary>
	/// Slots are laid end to end; proportions 0.2 and 0.5 give 0..0.2 and 0.2..0.7, so a draw of
	/// 0.8 returns defaultType.
	/// </summary>
	public virtual T Gen(T defaultType, IProportion[] proportions){
		T type = defaultType;
		float r = UnityEngine.Random.Range(0f, 1f);

		float accumulator = 0f;
		for(int i = 0; i < proportions.Length; i ++){
			float s = accumulator + proportions[i].Proportion();
			// The loop keeps going after a match, so the last slot IsBetween accepts wins.
			if(r.IsBetween(accumulator, s)){
				type = proportions[i].Type();
			}
			accumulator = s;
		}
		return type;
	}
}

/// <summary>
/// Randomly create a [_GamePool.Type](_GamePool_Type.html).
/// </summary>
public class _RandomGamePoolTypeCreator : _GamePoolTypeCreator {
	[System.Serializable]
	public class BalloonProportion : ProportionalRandomizer<_GamePool.Type>.IProportion
	{
		public _GamePool.Type type;
		public float proportion;
		public _GamePool.Type Type() { return type; }
		public float Proportion() { return proportion; }
	}

	public BalloonProportion[] proportions;
	
	// If no match in proportions, it will choose this as default type.
	public _GamePool.Type defaultType = _GamePool.Type.YellowBalloon;

	ProportionalRandomizer<_GamePool.Type> randomizer = new ProportionalRandomizer<_GamePool.Type>();
	
	/// <summary>
	/// The level is not used; every level draws from the same proportions.
	/// </summary>
	public override _GamePool.Type Create(int level){
		return randomizer.Gen(defaultType, proportions);
	}
}

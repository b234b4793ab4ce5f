using UnityEngine;

public class _OverrideCounter : _LevelCounter {
	public _LevelCounter baseCounter;

	public CountInfo[] overrides;

	void Start () {
		
	}

	/// <summary>
	/// Tries to get override count in array overrides.
	/// </summary>
	/// <returns><c>true</c>, if get override count was tryed, <c>false</c> otherwise.</returns>
	/// <param name="level">Level.</param>
	bool TryGetOverrideCount(int level, out int count){
		// The first entry whose level matches wins, so later duplicates are ignored.
		bool found = false;
		count = 0;
		for(int i = 0; i < overrides.Length; i ++){
			if(overrides[i].level == level){
				found = true;
				// The int range excludes maxCount, so an entry with min 3 and max 3 gives exactly
				// 3.
				count = overrides[i].Random();
				break;
			}
		}
		return found;
	}
	
	/// <summary>
	/// Overrides come before baseCounter; with neither the count is 0, and a match never falls
	/// through to the base.
	/// </summary>
	public override int Count(int level){
		int count = 0;
		// find override count first.
		if(TryGetOverrideCount(level, out count)){
		}else{
			// try base counter.
			if(baseCounter != null){
				count = baseCounter.Count(level);
			}
		}
		return count;
	}

	[System.Serializable]
	public struct CountInfo
	{
		public int level;
		public int minCount;
		public int maxCount;
		
		public int Random(){
			return UnityEngine.Random.Range(minCount, maxCount);
		}
	}
}

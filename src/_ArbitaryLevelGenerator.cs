/*
 * Scatters pooled objects at random points of a level area: Generate starts one coroutine per
 * construction info, and each picks a count from its countRange, takes that many objects from
 * _GamePool, places them inside the area shrunk by its gaps and waits interval seconds between
 * objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SELDELOR;

public class _ArbitaryLevelGenerator : _LevelGenerator {
	/// <summary>
	/// Insets from each edge of the level area inside which objects may spawn.
	/// </summary>
	[System.Serializable]
	public struct Gaps
	{
		public float leftGap;
		public float rightGap;
		public float topGap;
		public float bottomGap;
		
		public static Gaps zero;
	}
	
	[System.Serializable]
	public struct IntRange
	{
		public int min;
		public int max;
		
		/// <summary>
		/// The int overload excludes max, so min 2 and max 5 yield 2, 3 or 4; equal bounds return
		/// min.
		/// </summary>
		public int Random(){
			return UnityEngine.Random.Range(min, max);
		}
		
		public static IntRange zero;
	}
	
	/// <summary>
	/// Spawn settings for one kind of object: how many, how far from the edges, and which pool
	/// type.
	/// </summary>
	[System.Serializable]
	public struct ConstructionInfo{
		public IntRange countRange;
		public Gaps gaps;
		public _LevelLayout layout;
		public _GamePool.Type poolType;
	}

	/// <summary>
	/// The spawn position of the player.
	/// </summary>
	public Vector2 playerStartPos;

	public Vector2 destination;
	
	/// <summary>
	/// Generate handles these infos in this order, one coroutine each.
	/// </summary>
	public ConstructionInfo redBallonInfo;
	public ConstructionInfo yellowBallonInfo;
	public ConstructionInfo blueBallonInfo;
	public ConstructionInfo greenBallonInfo;
	public ConstructionInfo whiteBallonInfo;
	public ConstructionInfo coinInfo;
	public ConstructionInfo shitInfo;
	public ConstructionInfo snowmanInfo;
	public ConstructionInfo animalInfo;
	public float interval = 0.1f;
	
	void Start () {
		
	}
	
	public override void Generate(int level, Rect levelArea){
		// The level is ignored; each kind of object spawns in its own coroutine.
		ConstructionInfo[] infos = {redBallonInfo, yellowBallonInfo, blueBallonInfo, greenBallonInfo, whiteBallonInfo, coinInfo, shitInfo, snowmanInfo, animalInfo};
		foreach (ConstructionInfo info in infos)
			StartCoroutine(Gen(levelArea, info));
	}
	
	IEnumerator Gen(Rect levelArea) {
		
		yield return new WaitForSeconds(interval);
	}
	
	/// <summary>
	/// The first object spawns during StartCoroutine itself and the rest follow one per interval,
	/// so the kinds interleave; a count of zero spawns nothing.
	/// </summary>
	IEnumerator Gen(Rect levelArea, ConstructionInfo info) {
		int n = info.countRange.Random();
		for(int i = 0; i < n; i ++){
			Rect area = Area(info.gaps, levelArea);
			Vector2 pos = area.RandomPoint();
			// When the pool returns null the position step is skipped but the wait still happens.
			GameObject o = MonoSingleton<_GamePool>.Instance.New(info.poolType);
			if(o != null){
				o.transform.position = pos;
			}
			yield return new WaitForSeconds(interval);
		}
	}
	
	/// <summary>
	/// Spans dest.x to dest.x plus half the view width minus the start x, over the full view height
	/// centred on zero; dest.x 100, width 20, start x -8 gives x 100..118.
	/// </summary>
	Rect LevelArea(Vector2 dest){
		Vector2 playerPos = playerStartPos;
		Rect viewRect = Camera.main.OrthographicViewRect();
		Rect area = Rect.zero;
		area.xMin = dest.x;
		area.xMax = dest.x + viewRect.width * 0.5f - playerPos.x;
		area.yMin = viewRect.height * -0.5f;
		area.yMax = viewRect.height * 0.5f;
		return area;
	}
	
	/// <summary>
	/// Example: levelArea x 100..150 with leftGap 5 and rightGap 10 gives x 105..140.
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

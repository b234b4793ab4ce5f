/*
 * Runs every item spawner and then every target spawner over the level area, registering what they
 * spawn with objectManager as items or as targets.
 */
using UnityEngine;

public class _SimpleLevelGenerator : _LevelGenerator {
	// Item creators.
	public _Spawner[] itemSpawners;

	// Target creators.
	public _Spawner[] targetSpawners;

	// Callback function of spawn item.
	System.Action<GameObject> onSpawnItem;

	// Callback function of spawn target.
	System.Action<GameObject> onSpawnTarget;

	/// <summary>
	/// The callbacks are only built here, so a Generate call before Start hands null delegates to
	/// the spawners.
	/// </summary>
	void Start () {
		onSpawnItem += OnSpawnItem;
		onSpawnTarget += OnSpawnTarget;
	}

	void OnSpawnItem(GameObject o){
		if(objectManager != null && o != null){
			objectManager.AddItems(o);
		}
	}

	void OnSpawnTarget(GameObject o){
		if(objectManager != null && o != null){
			objectManager.AddTarget(o);
		}
	}
	
	public override void Generate(int level, Rect levelArea){
		Spawn(itemSpawners, level, levelArea, onSpawnItem);
		Spawn(targetSpawners, level, levelArea, onSpawnTarget);
	}

	/// <summary>
	/// A null spawner is logged and skipped while the rest still run.
	/// </summary>
	void Spawn(_Spawner[] spawners, int level, Rect levelArea, System.Action<GameObject> onSpawn){
		for(int i = 0; i < spawners.Length; i ++){
			_Spawner spawner = spawners[i];
			if(spawner != null){
				spawner.Spawn(level, levelArea, onSpawn);
			}else{
				Debug.LogError("_Spawner cannot be null. index: " + i);
			}
		}
	}
}

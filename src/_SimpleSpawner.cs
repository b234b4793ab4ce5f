using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class _SimpleSpawner : _Spawner {
	/// <summary>
	/// Pool item type creator.
	/// </summary>
	public _GamePoolTypeCreator typeCreator;

	/// <summary>
	/// Layout of the spawned items.
	/// </summary>
	public _LevelLayout layout;

	/// <summary>
	/// Decide how many items to be spawned.
	/// </summary>
	public _LevelCounter counter;

	/// <summary>
	/// Callback function called after item has been spawned.
	/// </summary>
	public _SpawnHandler handler;

	public float spawnInterval;

	System.Action<GameObject> onSpawn;

	public void Awake()	{
	}
	
	/// <summary>
	/// Spawn items.
	/// </summary>
	public override void Spawn(int level, Rect levelArea, System.Action<GameObject> onSpawn){
		// Only one callback is kept, so a second Spawn call redirects objects from a run still in
		// progress.
		this.onSpawn = onSpawn;
		// A zero or negative interval spawns everything in this frame.
		if(spawnInterval <= 0f){
			DoSpawnAtOnce(level, levelArea);
		}else{
			StartCoroutine(DoSpawn(level, levelArea));
		}
	}
	
	/// <summary>
	/// The tracking callback runs before the handler, and both also receive null objects.
	/// </summary>
	void OnSpawn(GameObject o){
		if(onSpawn != null){
			onSpawn(o);
		}
		if(handler != null){
			handler.OnSpawn(o);
		}
	}
	
	/// <summary>
	/// Spawn the specified level and levelArea.
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="levelArea">Level area.</param>
	IEnumerator DoSpawn(int level, Rect levelArea) {
		if(counter != null){
			int n = counter.Count(level);
			for(int i = 0; i < n; i ++){
				GameObject o = SpawnOne(level, i, levelArea);
				OnSpawn(o);
				// The wait also comes after the last object.
				yield return new WaitForSeconds(spawnInterval);
			}
		}
	}

	/// <summary>
	/// Spawn the specified level and levelArea.
	/// </summary>
	/// <param name="level">Level.</param>
	/// <param name="levelArea">Level area.</param>
	void DoSpawnAtOnce(int level, Rect levelArea) {
		if(counter != null){
			int n = counter.Count(level);
			for(int i = 0; i < n; i ++){
				GameObject o = SpawnOne(level, i, levelArea);
				OnSpawn(o);
			}
		}
	}
	
	GameObject SpawnOne(int level, int index, Rect levelArea){
		// typeCreator must be set; the pool can return null, and such objects are left unplaced.
		GameObject spawnedObject = MonoSingleton<_GamePool>.Instance.New(typeCreator.Create(level));
		if(spawnedObject != null){
			spawnedObject.transform.position = GetPosition(level, index, levelArea);
		}
		return spawnedObject;
	}

	/// <summary>
	/// Gets the position.
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="level">Level.</param>
	/// <param name="index">Index.</param>
	/// <param name="levelArea">Level area.</param>
	Vector2 GetPosition(int level, int index, Rect levelArea){
		// With no layout, objects go to the world origin.
		Vector2 pos = Vector2.zero;
		if(layout != null){
			pos = layout.PositionOf(level, index, levelArea);
		}
		return pos;
	}
}

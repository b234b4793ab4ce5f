using UnityEngine;
using SELDELOR;

/// <summary>
/// Set the sprite of spawned GameObject randomly according to sprites array.
/// </summary>
public class _RandomSpriteSpawnHandler : _SpawnHandler {
	public Sprite[] sprites;

	public override void OnSpawn(GameObject o){
		if(o != null){
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if(sprite != null){
				// Random() is an extension on the array; the sprites should not be empty.
				sprite.sprite = sprites.Random();
			}
		}
	}
}

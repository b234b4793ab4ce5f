using UnityEngine;
using SELDELOR;

/// <summary>
/// Set the sprite of spawned GameObject randomly according to sprites array.
/// </summary>
public class _RandomSpriteSpawnHandler : _SpawnHandler {
	public Sprite[] sprites;

	public override void OnSpawn(GameObject o){
		if(o != null){
			SpriteRenderer spriteRenderer = o.GetComponent<SpriteRenderer>();
			if(spriteRenderer != null){
				// Random() is an extension on the array; the sprites should not be empty.
				spriteRenderer.sprite = sprites.Random();
			}
		}
	}
}

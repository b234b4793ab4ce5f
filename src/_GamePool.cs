/*
 * Keeps one persistent registry mapping every Type value to the pool or creator component that
 * makes and takes back objects of that kind. Awake claims the MonoSingleton instance, marks it to
 * survive scene loads, and builds the dictionary from the inspector fields. Other code reaches the
 * registry through Instance, so Awake must have run first. New hands out an object detached from
 * any parent, and Delete parks it back under the singleton before returning it to its creator.
 * Only six pools are required components; the rest must be assigned in the inspector.
 */
using SELDELOR;
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(_ScrollingTilePool))]
[RequireComponent(typeof(_FootprintsPool))]
[RequireComponent(typeof(_CoinPool))]
[RequireComponent(typeof(_BalloonPool))]
[RequireComponent(typeof(_SnowEffectPool))]
[RequireComponent(typeof(_FusePool))]
public class _GamePool : MonoSingleton<_GamePool>
{
	public _ScrollingTilePool ScrollingTilePool;

	public _FootprintsPool FootprintsPool;

	public _CoinPool CoinPool;

	public _BalloonPool BalloonPool;

	public _SnowEffectPool SnowEffect;

	public _RocketPool RocketPool;

	public _FirecrackerPool FirecrackerPool;

	public _BombCrackerPool BombCrackerPool;

	public _MatchCrackerPool MatchCrackerPool;

	public _FusePool FusePool;

	public _MatchFusePool MatchFusePool;

	public _PopCrackerPool PopCrackerPool;

	public _ExplosionPool ExplosionPool;

	public _BigExplosionPool BigExplosionPool;

	public _SnowBlastPool SnowBlastPool;

	public _ShitBlastPool ShitBlastPool;

	public _ShitPool ShitPool;

	public _ArrowPool ArrowPool;

	public _BombCrackerBonusPool BombCrackerBonus;

	public _MatchCrackerBonusPool MatchCrackerBonus;

	public _PopCrackerBonusPool PopCrackerBonus;

	public _RocketCrackerBonusPool RocketCrackerBonus;

	public _SnowmanCreator SnowmanCreator;

	public _SnowPandaCreator SnowPandaCreator;

	public _GooseCreator GooseCreator;

	public _DogCreator DogCreator;

	public _RedBalloonPool RedBalloonPool;

	public _YellowBalloonPool YellowBalloonPool;

	public _BlueBalloonPool BlueBalloonPool;

	public _GreenBalloonPool GreenBalloonPool;

	public _WhiteBalloonPool WhiteBalloonPool;

	public _BlackBalloonPool BlackBalloonPool;

	/// <summary>
	/// Filled once in Awake with one entry per Type value; a field left unassigned becomes a null
	/// entry.
	/// </summary>
	private Dictionary<_GamePool.Type, ICreator<GameObject>> pools = new Dictionary<_GamePool.Type, ICreator<GameObject>>();

	public _GamePool()
	{
	}

	private void Awake()
	{
		// Destroy is deferred to the end of the frame, so a duplicate still runs the rest of Awake
		// and fills its own dictionary.
		if (MonoSingleton<_GamePool>.instance != null && MonoSingleton<_GamePool>.instance != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else if (MonoSingleton<_GamePool>.instance == null)
		{
			MonoSingleton<_GamePool>.instance = this;
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}
		// Dictionary.Add throws on a repeated key, so this must run only once per component; all
		// 32 Type values are added, so Creator always finds a key.
		this.pools.Add(_GamePool.Type.ScrollingTile, this.ScrollingTilePool);
		this.pools.Add(_GamePool.Type.Footprints, this.FootprintsPool);
		this.pools.Add(_GamePool.Type.Coin, this.CoinPool);
		this.pools.Add(_GamePool.Type.Balloon, this.BalloonPool);
		this.pools.Add(_GamePool.Type.SnowEffect, this.SnowEffect);
		this.pools.Add(_GamePool.Type.Rocket, this.RocketPool);
		this.pools.Add(_GamePool.Type.Firecracker, this.FirecrackerPool);
		this.pools.Add(_GamePool.Type.Fuse, this.FusePool);
		this.pools.Add(_GamePool.Type.MatchFuse, this.MatchFusePool);
		this.pools.Add(_GamePool.Type.PopCracker, this.PopCrackerPool);
		this.pools.Add(_GamePool.Type.Explosion, this.ExplosionPool);
		this.pools.Add(_GamePool.Type.BigExplosion, this.BigExplosionPool);
		this.pools.Add(_GamePool.Type.SnowBlast, this.SnowBlastPool);
		this.pools.Add(_GamePool.Type.ShitBlast, this.ShitBlastPool);
		this.pools.Add(_GamePool.Type.Shit, this.ShitPool);
		this.pools.Add(_GamePool.Type.BombCracker, this.BombCrackerPool);
		this.pools.Add(_GamePool.Type.MatchCracker, this.MatchCrackerPool);
		this.pools.Add(_GamePool.Type.Arrow, this.ArrowPool);
		this.pools.Add(_GamePool.Type.BombCrackerBonus, this.BombCrackerBonus);
		this.pools.Add(_GamePool.Type.MatchCrackerBonus, this.MatchCrackerBonus);
		this.pools.Add(_GamePool.Type.PopCrackerBonus, this.PopCrackerBonus);
		this.pools.Add(_GamePool.Type.RocketCrackerBonus, this.RocketCrackerBonus);
		this.pools.Add(_GamePool.Type.Snowman, this.SnowmanCreator);
		this.pools.Add(_GamePool.Type.SnowPanda, this.SnowPandaCreator);
		this.pools.Add(_GamePool.Type.Gooose, this.GooseCreator);
		this.pools.Add(_GamePool.Type.Dog, this.DogCreator);
		this.pools.Add(_GamePool.Type.RedBalloon, this.RedBalloonPool);
		this.pools.Add(_GamePool.Type.YellowBalloon, this.YellowBalloonPool);
		this.pools.Add(_GamePool.Type.BlueBalloon, this.BlueBalloonPool);
		this.pools.Add(_GamePool.Type.GreenBalloon, this.GreenBalloonPool);
		this.pools.Add(_GamePool.Type.WhiteBalloon, this.WhiteBalloonPool);
		this.pools.Add(_GamePool.Type.BlackBalloon, this.BlackBalloonPool);
	}

	private ICreator<GameObject> Creator(_GamePool.Type type)
	{
		ICreator<GameObject> gameObjectCreator;
		// On a missing key the out value is null, so the error is logged and null is returned.
		if (!this.pools.TryGetValue(type, out gameObjectCreator))
		{
			Debug.LogError(string.Concat("can't find pool: ", type));
		}
		return gameObjectCreator;
	}

	public void Delete(_GamePool.Type type, GameObject o)
	{
		if (o != null)
		{
			// Reparented to the singleton's transform, so pooled objects sit under the object kept
			// by DontDestroyOnLoad; a null object is ignored.
			o.transform.parent = MonoSingleton<_GamePool>.instance.transform;
			this.Creator(type).Delete(o);
		}
	}

	public GameObject New(_GamePool.Type type)
	{
		GameObject o = this.Creator(type).New();
		if (o != null)
		{
			// Detached to the scene root so that callers either set world positions, as NewLevel
			// does, or parent the object themselves, as NewFuse does.
			o.transform.parent = null;
		}
		return o;
	}

	/// <summary>
	/// The values are dictionary keys, and Unity stores enum fields such as
	/// _GamePoolDeleteOnInvisible.type as integers, so reordering them changes which pool saved
	/// settings refer to.
	/// </summary>
	public enum Type
	{
		ScrollingTile,
		Footprints,
		Coin,
		Balloon,
		Firecracker,
		Rocket,
		BombCracker,
		MatchCracker,
		SnowEffect,
		Fuse,
		MatchFuse,
		PopCracker,
		Explosion,
		BigExplosion,
		SnowBlast,
		ShitBlast,
		Shit,
		Arrow,
		BombCrackerBonus,
		MatchCrackerBonus,
		PopCrackerBonus,
		RocketCrackerBonus,
		Snowman,
		SnowPanda,
		Gooose,
		Dog,
		RedBalloon,
		YellowBalloon,
		BlueBalloon,
		GreenBalloon,
		WhiteBalloon,
		BlackBalloon
	}
}

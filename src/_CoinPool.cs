/*
 * A _SimplePool subclass with no members; _GamePool registers it for Type.Coin.
 */
using UnityEngine;

public class _CoinPool : _SimplePool
{
	public _CoinPool()
	{
	}
}

/*
 * A MonoBehaviour with an empty Start and no other members.
 */
using UnityEngine;

public class _CoinCreator : MonoBehaviour
{
	void Start ()
	{
		
	}
}

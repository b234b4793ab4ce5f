/*
 * Credits a set number of coins to the coin center and plays a sound when a purchase completes; a
 * failure only logs an error with that amount.
 */
using UnityEngine;

public class _CoinPurchase : MonoBehaviour
{
    public _CoinCenter coinCenter;
    public int coins;
    public _SoundManager.ID sfx;
    
	void Start ()
    {
		
	}

    public void OnPurchaseCompleted()
    {
        coinCenter.AddCoins(coins);
        MonoSingleton<_SoundManager>.Instance.Play(sfx);
    }

    public void OnPurchaseFailed()
    {
        Debug.LogError("Parchase" + "Failed: " + coins);
    }
}

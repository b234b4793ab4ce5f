using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Owns the coin total, keeps it at zero or above and saves it with Easy Save under the key "Kids",
/// tagged "Coins".
/// </summary>
public class _CoinCenter : MonoBehaviour
{
	public _CoinBoard ui;
	
	private ES2Settings ess;
	private int coins;

	void Awake()
	{
		ess = new ES2Settings();
		ess.saveLocation = ES2Settings.SaveLocation.File;
		ess.tag = "Coins";
	}

	void LoadCoins()
	{
		if (ES2.Exists("Kids", ess))
			coins = ES2.Load<int>("Kids", ess);
		else
			coins = 0;
		// Clamps a negative saved value to zero.
		coins = Mathf.Max(0, coins);
	}
	
	void Start ()
	{
		LoadCoins();
		RefreshUI(false);
	}

	void RefreshUI(bool animation = true)
	{
		ui.Refresh(coins, animation);
	}

	public void AddCoins(int num)
	{
		coins += num;
		SaveCoins();
		RefreshUI();
	}

	public void SubtractCoins(int num)
	{
		coins -= num;
		SaveCoins();
		RefreshUI();
	}

    public bool CanAfford(int cost)
    {
        return coins >= cost;
    }

    /// <summary>
    /// Spends only when the balance covers the cost; returns whether it did.
    /// </summary>
    public bool Buy(int cost)
    {
        if (coins >= cost)
        {
            SubtractCoins(cost);
            return true;
        }
        return false;
    }
    
    void SaveCoins()
    {
        // Clamping here covers any path, including SubtractCoins called directly.
        coins = Mathf.Max(0, coins);
        ES2.Save(coins, "Kids", ess);
    }
}

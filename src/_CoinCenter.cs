/*
 * Keeps the player's coin total in an ES2 file tagged Coins under the key Kids. Start loads it,
 * clamps a negative value to zero and shows it; AddCoins and SubtractCoins save first and then
 * update the board, and Buy checks the balance before it subtracts.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class _CoinCenter : MonoBehaviour
{
	public _CoinBoard ui;
	
	private ES2Settings settings;
	private int coins;

	void Awake()
	{
		settings = new ES2Settings();
		settings.saveLocation = ES2Settings.SaveLocation.File;
		settings.tag = "Coins";
	}

	void LoadCoins()
	{
		if (ES2.Exists("Kids", settings))
			coins = ES2.Load<int>("Kids", settings);
		else
			coins = 0;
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
        // Clamping before the save means subtracting 8 from 5 stores and shows 0, never -3.
        coins = Mathf.Max(0, coins);
        ES2.Save(coins, "Kids", settings);
    }
}

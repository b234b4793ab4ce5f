using UnityEngine;

/// <summary>
/// A kid's price in coins; a bought kid is saved with Easy Save, so it stays paid in later runs.
/// </summary>
public class _KidPrice : MonoBehaviour {
	public _KidCenter.ID kid;
	public int cost;
	public _CoinCenter coinCenter;
	public _FreeKidList freeKidList;

	/// <summary>
	/// True for a free kid or one whose purchase was saved.
	/// </summary>
	public bool Payed {
		get {
			if (freeKidList != null && freeKidList.IsFree(kid))
				return true;
			ES2Settings settings = Settings();
			return ES2.Exists(Constants.ES.KIDS_FILE, settings) && ES2.Load<bool>(Constants.ES.KIDS_FILE, settings);
		}
	}

	/// <summary>
	/// Buys the kid when the coins cover its cost; when short, nothing is bought.
	/// </summary>
	public void Purchase() {
		if (coinCenter.Buy(cost))
			ES2.Save<bool>(true, Constants.ES.KIDS_FILE, Settings());
	}

	ES2Settings Settings() {
		return new ES2Settings() {
			saveLocation = ES2Settings.SaveLocation.File,
			tag = kid.ToString() + Constants.ES.PAYED
		};
	}
}

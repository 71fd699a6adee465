using UnityEngine;

// Gun 3: its best kill is stored under its WeaponToLoad number, as GameDataManager stores it.
public class SavageRifle {

	public static int WeaponBestKill {
		get { return PlayerPrefs.GetInt("WeaponBestKill2"); }
	}
}

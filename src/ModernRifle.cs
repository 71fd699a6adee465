using UnityEngine;

// Gun 4: its best kill is stored under its WeaponToLoad number, as GameDataManager stores it.
public class ModernRifle {

	public static int WeaponBestKill {
		get { return PlayerPrefs.GetInt("WeaponBestKill3"); }
	}
}

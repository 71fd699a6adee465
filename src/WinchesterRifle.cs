using UnityEngine;

// Gun 1: its best kill is stored under its WeaponToLoad number, as GameDataManager stores it.
public class WinchesterRifle {

	public static int WeaponBestKill {
		get { return PlayerPrefs.GetInt("WeaponBestKill0"); }
	}
}

using UnityEngine;

// Gun 2: its best kill is stored under its WeaponToLoad number, as GameDataManager stores it.
public class MauserRifle {

	public static int WeaponBestKill {
		get { return PlayerPrefs.GetInt("WeaponBestKill1"); }
	}
}

using UnityEngine;

/// <summary>
/// Names and prices of the guns 1 to 4; gun 1 is free.
/// </summary>
public class GunLevels {

	public static GunLevels _instances = new GunLevels();

	public int _CurrentGunPrice;
	public string _currentGunName;

	private string[] mGunName = {"Winchester Rifle", "Mauser Rifle", "Savage Rifle", "Modern Rifle"};
	private int[] mGunPrice = {0, 500, 1000, 2000};

	public void CurrentLevelData(int gun){
		_CurrentGunPrice = GunPricTable(gun);
		_currentGunName = mGunName[gun - 1];
	}

	public int GunPricTable(int gun){
		return mGunPrice[gun - 1];
	}
}

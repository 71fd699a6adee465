using UnityEngine;

/// <summary>
/// The player's stored data, kept in PlayerPrefs: coins, magazines of each gun, best kills, the
/// ads-removed flag and the sensitivity bar. It is also the purchase callback, and refreshes the
/// coin text, ads text and remove-ads button handed in before the request.
/// </summary>
public class GameDataManager {

	public static GameDataManager _instances = new GameDataManager();

	public bool _IsTutorialActive = false;

	private GUIText mCoinText;
	private GUIText mAdsRemoveText;
	private GUIItemButton mAddRemoveBtn;

	// Coins of the packs "1" to "4".
	private int[] mCoinPacks = {1000, 3000, 5000, 10000};

	public int GetTotalCoins(){
		return PlayerPrefs.GetInt("TotalCoins");
	}

	// Adds the delta: a price is passed as a negative number.
	public void SetTotalCoins(int coins){
		PlayerPrefs.SetInt("TotalCoins", GetTotalCoins() + coins);
	}

	public int GetNoOfMagazine_1(){ return PlayerPrefs.GetInt("NoOfMagazine_1"); }
	public int GetNoOfMagazine_2(){ return PlayerPrefs.GetInt("NoOfMagazine_2"); }
	public int GetNoOfMagazine_3(){ return PlayerPrefs.GetInt("NoOfMagazine_3"); }
	public int GetNoOfMagazine_4(){ return PlayerPrefs.GetInt("NoOfMagazine_4"); }

	// Each adds the count to the gun's stock.
	public void SetNoOfMagazine_1(int count){ PlayerPrefs.SetInt("NoOfMagazine_1", GetNoOfMagazine_1() + count); }
	public void SetNoOfMagazine_2(int count){ PlayerPrefs.SetInt("NoOfMagazine_2", GetNoOfMagazine_2() + count); }
	public void SetNoOfMagazine_3(int count){ PlayerPrefs.SetInt("NoOfMagazine_3", GetNoOfMagazine_3() + count); }
	public void SetNoOfMagazine_4(int count){ PlayerPrefs.SetInt("NoOfMagazine_4", GetNoOfMagazine_4() + count); }

	// The best kill of the gun in use (WeaponToLoad, 0-based), as the rifles read it.
	public int GetBestKill(){
		return PlayerPrefs.GetInt("WeaponBestKill" + PlayerPrefs.GetInt("WeaponToLoad"));
	}

	public void SetBestKill(int kills){
		PlayerPrefs.SetInt("WeaponBestKill" + PlayerPrefs.GetInt("WeaponToLoad"), kills);
	}

	public int GetAddsBool(){
		return PlayerPrefs.GetInt("IsAddsRemoved");
	}

	public void SetAddsBool(){
		PlayerPrefs.SetInt("IsAddsRemoved", 1);
	}

	public float GetAccelerationBar(){
		return PlayerPrefs.GetFloat("AccelerationBar");
	}

	public void SetAccelerationBar(float value){
		PlayerPrefs.SetFloat("AccelerationBar", value);
	}

	public void SetTextReferance(GUIText coinText, GUIText adsRemoveText){
		mCoinText = coinText;
		mAdsRemoveText = adsRemoveText;
	}

	public void SetAddRemoveBtn(GUIItemButton addRemoveBtn){
		mAddRemoveBtn = addRemoveBtn;
	}

	// Only a paid answer ("true") changes anything.
	public void InAppPurchase(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus){
		if(receivedStatus != "true") return;

		if(reqType == eEXTERNAL_REQ_TYPE.InAppConsumable){
			SetTotalCoins(mCoinPacks[int.Parse(requestedId) - 1]);
			if(mCoinText != null){
				mCoinText.text = GetTotalCoins().ToString();
			}
		}
		else if(reqType == eEXTERNAL_REQ_TYPE.InAppNonConsumable){
			SetAddsBool();
			if(mAdsRemoveText != null){
				mAdsRemoveText.text = string.Empty;
			}
			if(mAddRemoveBtn != null){
				mAddRemoveBtn.setDisabled(true);
			}
		}
	}
}

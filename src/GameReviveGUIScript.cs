/*
 * Drives the revive popup shown when the player runs out of lives. A ten-second countdown in
 * Update ends the game unless the player acts. YesBtn pays the cost from mReviveCost, which
 * doubles with each paid revive, and then resets misses and lives and reloads the weapon. If coins
 * are short it shows a low-balance panel whose Yes button opens the coin popup with
 * iNextSceenToLoad set to 2, so this popup returns afterwards. The No paths and the timer call
 * GamePlayScene.gameOver.
 */
using UnityEngine;

public class GameReviveGUIScript : GUIItemsManager {
	
	/// <summary>
	/// Set in Start to the most recently started instance.
	/// </summary>
	public static GameReviveGUIScript instance;

	public GUITexture _LowBalanceMsgBg;
	public GUITexture _LowBalanceTitle;
	public GUITexture _LowBalanceAlphaBG;

	public GUIItemButton _LowBalanceYesBtn;
	public GUIItemButton _LowBalanceNoBtn;
	public GUIItemButton _LowBalanceBackBtn;
	public GUIItemButton _ReviveYesBtn;
	public GUIItemButton _ReviveNoBtn;

	public GUIItemButton VideoAdBtn;

	public GUIText _LowBalanceTitleMsg1;
	public GUIText _LowBalanceTitleMsg2;

	public GUIText _LowBalanceCustomMsg;

	public GUIText _OrText;
	
	/// <summary>
	/// Written as a side effect by mReviveCost, and then read by YesBtn as the amount to charge.
	/// </summary>
	public int _ReviveCoinsAmount;
	public GUIText _ReviveAmount;

	bool StopUpdate;
	public GUIText _TimerText;
	/// <summary>
	/// Countdown in seconds, decreased by frame time in Update.
	/// </summary>
	private float timerVal = 10;
	// Use this for initialization
	void Start () {
		Init();
		instance = this;
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		transform.parent = _screenManager.transform.parent;
		DisableLowBalanceItems(true);
		// For example, with iReviveNo at 1 the label reads "Continue For 100".
		_ReviveAmount.text = "Continue For "+mReviveCost(GamePlayScene.mInstance.iReviveNo).ToString();
		HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(false);
		CustomType();

	}

	/// <summary>
	/// Sets per-build visibility. The "or" text and the video-ad button appear only in Free and
	/// FreeWithAlphonso builds. Custom and CustomWithQuit hide the low-balance Yes and No buttons
	/// and the second message line. Free, FreeWithAlphonso, Premium and CustomWithIAP hide the
	/// low-balance back button and the custom message.
	/// </summary>
	private void CustomType ()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType) {

			case eEXTERNAL_Build_Type.Free:
				_OrText.gameObject.SetActive(true);
				VideoAdBtn.gameObject.SetActive(true);
				_LowBalanceBackBtn.gameObject.SetActive(false);
				_LowBalanceCustomMsg.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.FreeWithAlphonso:
				_OrText.gameObject.SetActive(true);
				VideoAdBtn.gameObject.SetActive(true);
				_LowBalanceBackBtn.gameObject.SetActive(false);
				_LowBalanceCustomMsg.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.Premium:
				_OrText.gameObject.SetActive(false);
				VideoAdBtn.gameObject.SetActive(false);
				_LowBalanceBackBtn.gameObject.SetActive(false);
				_LowBalanceCustomMsg.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.Custom:
				_OrText.gameObject.SetActive(false);
				VideoAdBtn.gameObject.SetActive(false);
				_LowBalanceYesBtn.gameObject.SetActive(false);
				_LowBalanceNoBtn.gameObject.SetActive(false);
				_LowBalanceTitleMsg2.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.CustomWithQuit:
				_OrText.gameObject.SetActive(false);
				VideoAdBtn.gameObject.SetActive(false);
				_LowBalanceYesBtn.gameObject.SetActive(false);
				_LowBalanceNoBtn.gameObject.SetActive(false);
				_LowBalanceTitleMsg2.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.CustomWithIAP:
				_OrText.gameObject.SetActive(false);
				VideoAdBtn.gameObject.SetActive(false);
				_LowBalanceCustomMsg.gameObject.SetActive(false);
				_LowBalanceBackBtn.gameObject.SetActive(false);
				break;
		}
	}
	// Update is called once per frame
	void Update () {
		// Display example: at 9.4 seconds left it shows 10, and at 0.3 it shows 1. Once the value
		// drops below zero it shows 0 for up to one more second, then goes below -1 and ends the
		// game once, because StopUpdate stops further ticks.
		if(!StopUpdate)
		{
			if(timerVal > 0)
			{
				timerVal -= 1 * Time.deltaTime;
				_TimerText.text = (int)(timerVal+1) +string.Empty;
			}
			else if(timerVal > -1 && timerVal < 0)
			{
				timerVal -= 1 * Time.deltaTime;
				_TimerText.text = "0";
			}	
			else
			{
				OpenGameOverPopUp();
				StopUpdate = true;
			}
		}
	}

	public override void OnSelectedEvent(GUIItem item){
		base.OnSelectedEvent (item);
		
		if(item.name == "YesBtn")
		{
			CustomType();
			// mReviveCost is called here and sets _ReviveCoinsAmount, so the deduction below
			// charges the same amount that was checked.
			if(GameDataManager._instances.GetTotalCoins() >= mReviveCost(GamePlayScene.mInstance.iReviveNo))
			{
			WeaponsManager.mInstance.NoOfBulletMised = 0;
			GameDataManager._instances.SetTotalCoins(-_ReviveCoinsAmount);
			// Raising the revive count makes the next revive cost the next tier, for example 100
			// then 200.
			GamePlayScene.mInstance.iReviveNo++;
			HudLayerItemsManager.mInstance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
			HudLayerItemsManager.mInstance.mResetTextureOfLife();
			_screenManager.closeCurrentItemsManager();
			GameDirector.Instance.resumeTheGame();
			HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(true);
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
			WeaponsManager.mInstance.ReloadCurrentWeaponAfterRevive();
			}
			else
			{
				// Shows the low-balance panel and disables the revive Yes and No buttons behind
				// it.
				DisableLowBalanceItems(false);
				DisableReviveItems(true);
			}
		}
		
		if(item.name == "NoBtn" || item.name == "backKeySelected")
		{			
			_screenManager.closeCurrentItemsManager();
			GamePlayScene.Instance.gameOver();
		}
		if(item.name == "VideoAd")
		{
			VideoAdsScript.instance.ShowVideoAds();
		}
		if(item.name == "LowBalanceYesBtn")
		{
			_screenManager.closeCurrentItemsManager();
			PopUpScreenManager.Instance.loadPurchgeCoinPupUp();
			// Tells the coin popup to reopen this revive popup when it closes.
			GamePlayScene.mInstance.iNextSceenToLoad = 2;
		}
		if(item.name == "LowBalanceNoBtn")
		{
			DisableReviveItems(false);			
			_screenManager.closeCurrentItemsManager();
			GameDirector.Instance.resumeTheGame();
			GamePlayScene.Instance.gameOver();
		}
		if(item.name == "LowBalanceBackBtn")
		{
			DisableReviveItems(false);			
			_screenManager.closeCurrentItemsManager();
			GameDirector.Instance.resumeTheGame();
			GamePlayScene.Instance.gameOver();
		}
	}

	/// <summary>
	/// Passing true hides the low-balance panel and disables its buttons, and false shows them.
	/// CustomType runs last so build-specific items stay hidden.
	/// </summary>
	public void DisableLowBalanceItems (bool _State)
	{
		_LowBalanceNoBtn.setDisabled(_State);
		_LowBalanceYesBtn.setDisabled(_State);
		_LowBalanceBackBtn.setDisabled(_State);
		_LowBalanceMsgBg.transform.active = !_State;
		_LowBalanceAlphaBG.transform.active = !_State;		
		_LowBalanceTitleMsg1.transform.active = !_State;
		_LowBalanceTitleMsg2.transform.active = !_State;
		_LowBalanceCustomMsg.transform.active = !_State;
		CustomType();
	}
	public void DisableReviveItems (bool _State)
	{
		_ReviveNoBtn.setDisabled(_State);
		_ReviveYesBtn.setDisabled(_State);
	}

	/// <summary>
	/// Revive 1 costs 100, 2 costs 200, 3 costs 400 and 4 costs 800. Revive 5 and any other number,
	/// including 0, cost 1600.
	/// </summary>
	public int mReviveCost (int iReviveNo) 
	{
		switch (iReviveNo) {
			case 1: _ReviveCoinsAmount = 100;
				break;
			case 2: _ReviveCoinsAmount = 200;
				break;
			case 3: _ReviveCoinsAmount = 400;
				break;
			case 4: _ReviveCoinsAmount = 800;
				break;
			case 5: _ReviveCoinsAmount = 1600;
				break;
								default: _ReviveCoinsAmount = 1600;
					break;

		}
		return _ReviveCoinsAmount;
	}

	private void OpenGameOverPopUp ()
	{
		_screenManager.closeCurrentItemsManager();
		GamePlayScene.Instance.gameOver();
	}
	public void CloseScreenManager ()
	{
		_screenManager.closeCurrentItemsManager();
	}
}

/*
 * Runs the magazine purchase popup. Each of the four buy buttons fixes a price and a magazine
 * count. If the coin total covers the price, it credits the selected gun and charges the coins. If
 * not, it shows the low-balance panel and disables the buy buttons. YesBtn on that panel hands off
 * to the coin popup, setting iNextSceenToLoad to 1 so this popup reopens afterwards. The close
 * paths either reload the current weapon, when it still has magazines, or report that it needs
 * one.
 */
using UnityEngine;

public class BuyMagazineGUIItemManagerScript : GUIItemsManager {
	
	public GUITexture _BalanceLowMsgBG;
	public GUITexture _BalanceLowTitle;
	public GUITexture _BalanceLowAlphaBg;

	public GUIItemButton _YesBtn;
	public GUIItemButton _NoBtn;
	public GUIItemButton _BackBtn;

	public GUIItemButton _Buy1;
	public GUIItemButton _Buy2;
	public GUIItemButton _Buy3;
	public GUIItemButton _Buy4;

	public GUIItemButton _LowBlanceCloseBtn; 
	
	public GUIText _LowBalanceTitleMsg1;
	public GUIText _LowBalanceTitleMsg2;
	public GUIText _LowBalanceTitleCustomMsg;
	public GUIText _TotalMagazineInSelectedGun;
	
	/// <summary>
	/// Holds the result of the latest CheakBalance call.
	/// </summary>
	private bool BalanceAvailable;
	/// <summary>
	/// Holds the price and magazine count of the last chosen buy button, set just before the
	/// balance check.
	/// </summary>
	private int SelectedMagazinePrice;
	private int NoOfMagazine;
	/// <summary>
	/// Set by the close paths before closing, so that ManagerExited resumes the game. The YesBtn
	/// path resumes directly and leaves this flag unset.
	/// </summary>
	public	bool StopCallingAfterExitAnimation;
	// Use this for initialization
	void Start () {
		Init();
		transform.parent = _screenManager.transform.parent;
		// Starts with the low-balance panel hidden and its buttons disabled, then fills in the
		// current coin and magazine numbers.
		DisableLowBalanceItems(true);		
		ShowReSetDataOnGui();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	protected override void ManagerExited(){
		if (StopCallingAfterExitAnimation)
		{
			GameDirector.Instance.resumeTheGame();
		}
	}
	/// <summary>
	/// Applies per-build visibility to the low-balance panel. Free, FreeWithAlphonso, Premium and
	/// CustomWithIAP hide the back button and the custom message. Custom and CustomWithQuit hide
	/// Yes, No and the second message line. Any other build type changes nothing.
	/// </summary>
	private void CustomCondition ()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType) {
			case eEXTERNAL_Build_Type.Free:
				_BackBtn.gameObject.SetActive(false);
				_LowBalanceTitleCustomMsg.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.FreeWithAlphonso:
				_BackBtn.gameObject.SetActive(false);
				_LowBalanceTitleCustomMsg.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.Premium:
				_BackBtn.gameObject.SetActive(false);
				_LowBalanceTitleCustomMsg.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.Custom:
				_YesBtn.gameObject.SetActive(false);
				_NoBtn.gameObject.SetActive(false);
				_LowBalanceTitleMsg2.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.CustomWithQuit:
				_YesBtn.gameObject.SetActive(false);
				_NoBtn.gameObject.SetActive(false);
				_LowBalanceTitleMsg2.gameObject.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.CustomWithIAP:
				_BackBtn.gameObject.SetActive(false);
				_LowBalanceTitleCustomMsg.gameObject.SetActive(false);
				break;
		}
	}
	public override void OnSelectedEvent(GUIItem item){
		base.OnSelectedEvent (item);

		// Checks the names BuyMagazineBtn1 to BuyMagazineBtn4, and stops at the first match.
		for (int i = 1; i < 5; i++) {
			if((item.name == "BuyMagazineBtn" + i))
			{	
				PlayAudioSounds.Instance.playSound("Button");
				CustomCondition();
				
				// Price table: button 1 costs 400 for 1 magazine, 2 costs 500 for 2, 3 costs 1000
				// for 5, and 4 costs 1500 for 10.
				if(i == 2)
				{
					SelectedMagazinePrice = 500;
					NoOfMagazine = 2;
				}
				if(i == 1)
				{
					SelectedMagazinePrice = 400;
					NoOfMagazine = 1;
				}
				if(i == 3)
				{
					SelectedMagazinePrice =1000 ; 
					NoOfMagazine = 5;
				}
				if(i == 4)
				{ 
					SelectedMagazinePrice =1500 ;
					NoOfMagazine = 10;
				}
				// Example: with 450 coins, button 2 (price 500) fails the check. The low-balance
				// panel appears and all four buy buttons are disabled until No or Close re-enables
				// them.
				if(CheakBalance(i,SelectedMagazinePrice)) 
				{
					reSetCoinsNMagazine(i , SelectedMagazinePrice); 
					ShowReSetDataOnGui();
				}
				else 
				{
					DisableLowBalanceItems (false);
					mDisableBuyBtn (true);
				}
				break;
			}
		}
		
		// Closes this popup and opens the coin popup; the 1 tells the coin popup to reopen this
		// one when it closes.
		if((item.name == "YesBtn"))
		{
			_screenManager.closeCurrentItemsManager();
			GameDirector.Instance.resumeTheGame();
			if(item.name == "backKeySelected") {
				DestroyObject(item.gameObject);
			}
			PopUpScreenManager.Instance.loadPurchgeCoinPupUp();
			GamePlayScene.mInstance.iNextSceenToLoad = 1;
		}
		if((item.name == "NoBtn" || item.name == "LowBalancePopUpClose"))
		{
			
			mDisableBuyBtn (false);
			_screenManager.closeCurrentItemsManager();
			StopCallingAfterExitAnimation = true;
			if(item.name == "backKeySelected") {
				DestroyObject(item.gameObject);
			}
			// After closing, the game continues by reloading only if the selected gun still has a
			// magazine.
			if(WeaponsManager.mInstance.GetNoOfMagazineSelectedGun(WeaponsManager.mInstance.GunNoInWeaponsManager) > 0)
			{
				WeaponsManager.mInstance.reloadCurrentWeapon();
				HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(true);
			}
			else
			{
				WeaponsManager.Instance.weaponNeedsAddMagazin();
			}
		}
		
		
		if((item.name == "BackBtn"))
		{
			mDisableBuyBtn (false);
			_screenManager.closeCurrentItemsManager();
			StopCallingAfterExitAnimation = true;
			if(item.name == "backKeySelected") {
				DestroyObject(item.gameObject);
			}
			if(WeaponsManager.mInstance.GetNoOfMagazineSelectedGun(WeaponsManager.mInstance.GunNoInWeaponsManager) > 0)
			{
				WeaponsManager.mInstance.reloadCurrentWeapon();
				HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(true);
			}
			else
			{
				WeaponsManager.Instance.weaponNeedsAddMagazin();
			}
		}
		// The hardware back key closes the popup the same way as its close button.
		if((item.name == "MagazinePopUPClose" || item.name == "backKeySelected"))
		{
			_screenManager.closeCurrentItemsManager();
			StopCallingAfterExitAnimation = true;
			if(item.name == "backKeySelected") {
				DestroyObject(item.gameObject);
			}
			if(WeaponsManager.mInstance.GetNoOfMagazineSelectedGun(WeaponsManager.mInstance.GunNoInWeaponsManager) > 0)			
			{
				WeaponsManager.mInstance.reloadCurrentWeapon();
				HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(true);
			}
			else
			{
				WeaponsManager.Instance.weaponNeedsAddMagazin();
			}
		}
		
	}
	/// <summary>
	/// Passing true hides the low-balance panel and disables its buttons. Passing false shows and
	/// enables them. CustomCondition runs last so that build-specific hidden items stay hidden
	/// after the panel is shown.
	/// </summary>
	public void DisableLowBalanceItems (bool vState)
	{
		_NoBtn.setDisabled(vState);
		_YesBtn.setDisabled(vState);
		_BackBtn.setDisabled(vState);
		_BalanceLowMsgBG.transform.active = !vState;
		_BalanceLowAlphaBg.transform.active = !vState;		
		_LowBalanceTitleMsg1.transform.active = !vState;
		_LowBalanceTitleMsg2.transform.active = !vState;
		_LowBalanceTitleCustomMsg.transform.active = !vState;
		CustomCondition();
	}

	public void mDisableBuyBtn (bool vState)
	{
		_Buy1.setDisabled(vState);
		_Buy2.setDisabled(vState);
		_Buy3.setDisabled(vState);
		_Buy4.setDisabled(vState);
	}
	/// <summary>
	/// Returns true when the coin total is at least the price, so an exact match (for example 400
	/// coins for price 400) succeeds. The first parameter is not used.
	/// </summary>
	public bool CheakBalance(int SelectedChoice ,int SelectedMagzinePrice)
	{
		
		if(GameDataManager._instances.GetTotalCoins() >= SelectedMagzinePrice)		
		{
			BalanceAvailable = true;
		}
		else
		{
			BalanceAvailable = false;
		}
		return BalanceAvailable;
	}
	/// <summary>
	/// Uses the NoOfMagazine field set in OnSelectedEvent rather than i, and passes the price to
	/// SetTotalCoins as a negative value.
	/// </summary>
	private void reSetCoinsNMagazine (int i, int SelectedMagazinePrice)
	{
		WeaponsManager.mInstance.SetNoOfMagazineSelectedGun(WeaponsManager.mInstance.GunNoInWeaponsManager , NoOfMagazine);
		GameDataManager._instances.SetTotalCoins(-SelectedMagazinePrice);
		
	}
	
	/// <summary>
	/// Pushes the current coin total and the selected gun's magazine count to the HUD and to this
	/// popup's label.
	/// </summary>
	private void ShowReSetDataOnGui()
	{		
		HudLayerItemsManager.Instance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
		HudLayerItemsManager.Instance.NoOfMagazineRemaining = WeaponsManager.mInstance.GetNoOfMagazineSelectedGun(WeaponsManager.mInstance.GunNoInWeaponsManager);
		_TotalMagazineInSelectedGun.text = WeaponsManager.mInstance.GetNoOfMagazineSelectedGun(WeaponsManager.mInstance.GunNoInWeaponsManager).ToString();
	}
	
	/// <summary>
	/// Maps a buy button to the same counts as the table in OnSelectedEvent and also stores the
	/// count in NoOfMagazine. Any other number leaves the previous value.
	/// </summary>
	private int mNoOfMagazine (int SelectedBuyBtn)
	{
		switch (SelectedBuyBtn) {
			case 1:NoOfMagazine = 1;
				break;
			case 2:NoOfMagazine = 2;
				break;
			case 3:NoOfMagazine = 5;
				break;
			case 4:NoOfMagazine = 10;
				break;
		}
		return NoOfMagazine;
	}
}

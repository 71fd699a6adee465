/*
 * Shows the coin purchase popup over the gameplay screen and routes each of its buttons. A coin
 * button registers the HUD coin text and this popup's text with GameDataManager, then sends a
 * consumable in-app purchase request tagged "1" to "4" with GameDataManager's purchase callback.
 * Both close paths resume the game and, through mNextSceenToLoad, reopen whichever popup opened
 * this one, as recorded in GamePlayScene.iNextSceenToLoad.
 */
using UnityEngine;

public class BuyCoinPupUp : GUIItemsManager {
	public GUIText AdsRemoveText ;
	// Use this for initialization
	void Start () {
		Init();
		// The text object starts hidden.
		AdsRemoveText.gameObject.SetActive(false);

		// Moves the popup to the screen manager's parent, as the other popups in this program do.
		transform.parent = _screenManager.transform.parent;
		// The HUD add-coin button stays hidden while this popup is open, and the close paths show
		// it again.
		HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(false);
		// When GetAddsBool returns 1, the text is cleared.
		if(GameDataManager._instances.GetAddsBool() == 1)
		{		
			AdsRemoveText.text = string.Empty;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	protected override void ManagerEntered(){

	}

	public override void OnSelectedEvent(GUIItem item){
		base.OnSelectedEvent (item);
		PlayAudioSounds.Instance.playSound("Button");
		// The back-key item is a temporary GameObject built by the scene, so it is destroyed here
		// once handled.
		if(item.name == "backKeySelected") {
			_screenManager.closeCurrentItemsManager();
			GameDirector.Instance.resumeTheGame();
			DestroyObject(item.gameObject);
			HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(true);
			mNextSceenToLoad(GamePlayScene.mInstance.iNextSceenToLoad);		
		}
		if (item.name == "CloseBuyCoinPupUp"){
			_screenManager.closeCurrentItemsManager();
			GameDirector.Instance.resumeTheGame();
			mNextSceenToLoad(GamePlayScene.mInstance.iNextSceenToLoad);

		}

		if ((item.name == "BuyCoinBtn1"))
		{
			GameDataManager._instances.SetTextReferance(HudLayerItemsManager.mInstance.mCoinRemainingText, AdsRemoveText);		
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", GameDataManager._instances.InAppPurchase);
			// Copies the coin total read right after the request is sent to the HUD.
			HudLayerItemsManager.Instance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
		}
		if ((item.name == "BuyCoinBtn2"))
		{
			GameDataManager._instances.SetTextReferance(HudLayerItemsManager.mInstance.mCoinRemainingText, AdsRemoveText);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", GameDataManager._instances.InAppPurchase);
			HudLayerItemsManager.Instance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
		}
		if ((item.name == "BuyCoinBtn3"))
		{
			GameDataManager._instances.SetTextReferance(HudLayerItemsManager.mInstance.mCoinRemainingText, AdsRemoveText);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "3", GameDataManager._instances.InAppPurchase);
			HudLayerItemsManager.Instance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
		}
		if ((item.name == "BuyCoinBtn4"))
		{
			GameDataManager._instances.SetTextReferance(HudLayerItemsManager.mInstance.mCoinRemainingText, AdsRemoveText);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "4", GameDataManager._instances.InAppPurchase);
			HudLayerItemsManager.Instance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
		}

	}
	/// <summary>
	/// Reopens the popup that led here. 1 is set by the magazine popup's YesBtn and 2 by the revive
	/// popup's LowBalanceYesBtn. Any other value only shows the HUD add-coin button again.
	/// </summary>
	private void mNextSceenToLoad (int nextSceen)
	{
		switch (nextSceen) {
			case 	1:	
			PopUpScreenManager.Instance.loadPurchgeMagazinePupUp();		
			break;
			case 2:
			PopUpScreenManager.Instance.loadGameRevivePopUp();
				break;
			default:HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(true);
			break;
	}
		// Cleared after every close, so a later close with no pending popup takes the default
		// branch.
		GamePlayScene.mInstance.iNextSceenToLoad = 0;
	}
}

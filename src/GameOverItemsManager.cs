/*
 * Drives the game-over screen. On Awake and Start it sends requests for a full-screen ad, an app
 * rating and score submission. It also shows this run's kills against the stored best kill, saving
 * the new best when beaten. Menu or back key records choice 0 and Restart records choice 1. Both
 * close this manager and the HUD manager, and ManagerExited then loads MainMenu or GamePlay.
 */
using UnityEngine;

public class GameOverItemsManager : GUIItemsManager {
	
	public GUIText mDucksKilledText;
	public GUIText mBestKillText;
	public GameObject mNewBestKillImage;
	/// <summary>
	/// -1 means no choice yet; 0 is main menu and 1 is restart. ManagerExited reads it to pick the
	/// scene.
	/// </summary>
	private int currentButtonSelected = -1;
	
	void Awake(){
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
	}	

	void Start () {
		Init();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty,GamePlayScene.mInstance.externalCallDone);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		transform.parent = _screenManager.transform.parent;
		int noOfDucksKilled = HudLayerItemsManager.Instance.NoOfDucksKilled;
		int bestKill = GameDataManager._instances.GetBestKill();
		mDucksKilledText.text = noOfDucksKilled.ToString();
		mBestKillText.text = bestKill.ToString();

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,noOfDucksKilled+string.Empty,null);
		
		// Only a strictly higher count is saved. For example, 12 kills against a best of 9 shows
		// and stores 12, while 9 against 9 leaves the stored best alone.
		if(noOfDucksKilled > bestKill){
			mBestKillText.text = noOfDucksKilled.ToString();
			GameDataManager._instances.SetBestKill(noOfDucksKilled);
		}
	}

	public override void OnSelectedEvent(GUIItem item){

		// Ignores taps unless the manager state is Settled, and then disables every button so only
		// one choice is taken.
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled) return;

		base.OnSelectedEvent (item);
		PlayAudioSounds.Instance.playSound("Button");
		DisableAllButtons();
		
		if(item.name == "MenuButton" || item.name == "backKeySelected"){
			currentButtonSelected = 0;
			_screenManager.closeCurrentItemsManager();
			ShowFullAdds();
			HudLayerScreenManager.Instance.closeCurrentItemsManager();
			
			if(item.name == "backKeySelected") {
				DestroyObject(item.gameObject);
			}
			
		}else if(item.name == "RestartButton"){
			currentButtonSelected = 1;
			_screenManager.closeCurrentItemsManager();
			HudLayerScreenManager.Instance.closeCurrentItemsManager();
			HudLayerItemsManager.mInstance.mResetTextureOfLife();
			ShowFullAdds();
		}
	}

	private void ShowFullAdds()
	{
	}
		
	protected override void ManagerEntered(){
		base.ManagerEntered();
	}
	protected override void ManagerExited(){
		base.ManagerExited();
		switch(currentButtonSelected){
			case 0: GameDirector.Instance.replaceScene("MainMenu");
					break;
			
			case 1: GameDirector.Instance.replaceScene("GamePlay");
					break;
		}
		// Resets to -1 after any choice other than 0.
		if(currentButtonSelected != 0){
			currentButtonSelected = -1;
		}
	}
	
	private void loadGamePlay(){
		GameDirector.Instance.replaceScene("GamePlay");
	}
	
	private void loadMainMenu(){
		GameDirector.Instance.replaceScene("MainMenu");
	}
}

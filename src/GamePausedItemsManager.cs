/*
 * Runs the pause menu. Menu and Restart reset the weapon camera and close both this manager and
 * the HUD manager. Resume or the back key closes only this manager and shows the HUD add-coin
 * button again. The action waits for ManagerExited, which loads MainMenu or GamePlay, or resumes
 * the game for Resume. Background full-screen ads are activated on Start and deactivated on every
 * exit.
 */
using UnityEngine;

public class GamePausedItemsManager : GUIItemsManager {
					
	/// <summary>
	/// -1 means no choice; 0 main menu, 1 restart, 2 resume. ManagerExited reads it and then resets
	/// it.
	/// </summary>
	private int currentButtonSelected = -1;			
					
	void Start () {
	
		Init();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		transform.parent = _screenManager.transform.parent;
		HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(false);
	}
	
	void Update () {
		
	}
	
	public override void OnSelectedEvent(GUIItem item){
		
		// Taps are ignored unless the manager state is Settled, and all buttons are then disabled,
		// so one selection wins.
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled) return;
	
		base.OnSelectedEvent (item);
		PlayAudioSounds.Instance.playSound("Button");
		
		DisableAllButtons();
		
		if(item.name == "MenuButton"){
			WeaponsManager.mInstance.ReSetCamera();
			currentButtonSelected = 0;
			_screenManager.closeCurrentItemsManager();
			HudLayerScreenManager.Instance.closeCurrentItemsManager();
			ShowFullAdds();
		}else if(item.name == "RestartButton"){
			WeaponsManager.mInstance.ReSetCamera();
			currentButtonSelected = 1;
			_screenManager.closeCurrentItemsManager();
			HudLayerScreenManager.Instance.closeCurrentItemsManager();
			ShowFullAdds();
		}else if(item.name == "ResumeButton" || item.name == "backKeySelected"){
			currentButtonSelected = 2;
			_screenManager.closeCurrentItemsManager();
			
			if(item.name == "backKeySelected") {
				DestroyObject(item.gameObject);
			}
			HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(true);
		}
	}
	
	private void ShowFullAdds()
	{
	}
	
	/***********************************
	 * Function Name: ManagerEntered
	 * Input: None
	 * Output: None
	 * Description: Manager Entered will be call
	 ***********************************/
	protected override void ManagerEntered(){
		base.ManagerEntered();
	}

	/***********************************
	 * Function Name: ManagerExited
	 * Input: none
	 * Output: none
	 * Description: Function call depend upon the state
	 ***********************************/
	protected override void ManagerExited(){
		base.ManagerExited();
		switch(currentButtonSelected){
			case 0: GameDirector.Instance.replaceScene("MainMenu");
					break;
			
			case 1: GameDirector.Instance.replaceScene("GamePlay");
					break;
					
			case 2:	GameDirector.Instance.resumeTheGame();
					break;
		}
		
		// Runs after every exit, including a plain resume, followed by clearing the choice.
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		currentButtonSelected = -1;
	}
}

using UnityEngine;

/// <summary>
/// Opens the game play pop-ups. Each pop-up pauses the game behind it; the pop-up's own close
/// paths resume it.
/// </summary>
public class PopUpScreenManager : ScreenManager {

	public static PopUpScreenManager mInstance = null;
	public static PopUpScreenManager Instance {
		get { return mInstance; }
	}

	void Awake(){
		mInstance = this;
	}

	private void loadPopUp(string popUpName){
		GameDirector.Instance.pauseTheGame();
		LoadScreen(popUpName);
	}

	public void loadGamePausedPopUp(){
		loadPopUp("GamePausedItemsManager");
	}

	public void loadGameOverPopUp(){
		loadPopUp("GameOverItemsManager");
	}

	public void loadGameRevivePopUp(){
		loadPopUp("GameReviveGUIScript");
	}

	public void loadPurchgeMagazinePupUp(){
		loadPopUp("BuyMagazineGUIItemManagerScript");
	}

	public void loadPurchgeCoinPupUp(){
		loadPopUp("BuyCoinPupUp");
	}

	// A throwaway object named "backKeySelected" lets the back key go through the pop-up's name
	// checks, as MainMenuScene does.
	public void backSelected(){
		if(mCurrentItemsManager != null){
			GameObject go = new GameObject();
			GUIItem item = go.AddComponent<GUIItem>();
			go.name = "backKeySelected";
			mCurrentItemsManager.OnSelectedEvent(item);
		}
	}
}

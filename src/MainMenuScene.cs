/*
 * Main menu scene. It polls the platform back key each frame and forwards scene pause, resume and
 * destroy to the menu's items manager when one exists.
 */
using UnityEngine;

public class MainMenuScene : SceneBase {
	
	void Start(){
	}
	
	// Update is called once per frame
	void Update () {
		androidKeysDown();
	}	
	
	public override void sceneLoadComplete(){
		base.sceneLoadComplete();
	}
	
	public override void destroyScene(){
		base.destroyScene();
		if(MainMenuItemsManager.Instance != null){
			MainMenuItemsManager.Instance._screenManager.closeScreenManager();
		}
	}
	
	public override void pauseTheScene(){
		base.pauseTheScene();
		if(MainMenuItemsManager.Instance != null){
			MainMenuItemsManager.Instance.DisableAllButtons();
		}
	}
	
	public override void resumeTheScene(){
		base.resumeTheScene();
		if(MainMenuItemsManager.Instance != null){
			MainMenuItemsManager.Instance.EnableAllButtons();
		}
	}
	
	protected override void backKeySelected(){
		
		Debug.Log("Telvirix isScenePaused : "+isScenePaused);
		if(MainMenuItemsManager.Instance != null){
			Debug.Log("Telvirix callitemManager");
			// Builds a throwaway GameObject named "backKeySelected" with a GUIItem, so the back
			// key goes through the same OnSelectedEvent path as a button press. Managers that
			// handle it destroy this object.
			GameObject go = new GameObject();
			GUIItem item = go.AddComponent<GUIItem>();
			go.name = "backKeySelected";
			MainMenuItemsManager.Instance.OnSelectedEvent(item);
		}
	}
}

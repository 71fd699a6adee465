using UnityEngine;

/// <summary>
/// Loads a screen prefab as its child and keeps it as the current items manager.
/// </summary>
public class ScreenManager : MonoBehaviour {

	public GUIItemsManager mCurrentItemsManager;

	// The prefab is found by this name, which is the items manager's class name.
	public void LoadScreen(string screenName){
		GameObject screen = Instantiate(Resources.Load(screenName)) as GameObject;
		screen.transform.parent = transform;
		mCurrentItemsManager = screen.GetComponent<GUIItemsManager>();
	}

	// The manager runs its exit and removes itself; ManagerExited follows.
	public void closeCurrentItemsManager(){
		if(mCurrentItemsManager != null){
			mCurrentItemsManager.exitItemsManager();
			mCurrentItemsManager = null;
		}
	}

	// Used while the scene is replaced, so ManagerExited is not called.
	public void closeScreenManager(){
		if(mCurrentItemsManager != null){
			Destroy(mCurrentItemsManager.gameObject);
		}
		Destroy(gameObject);
	}
}

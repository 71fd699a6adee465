using UnityEngine;

public class MainMenuScreenManager : ScreenManager {
	
	// Use this for initialization
	void Start () {
		// The screen is found by this string, so it must stay in step with the screen's name.
		LoadScreen("MainMenuItemsManager");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Registers itself in Awake, then in Start loads the HudLayerItemsManager prefab as its own child
 * screen.
 */
using UnityEngine;

public class HudLayerScreenManager : ScreenManager {

	public static HudLayerScreenManager mInstance = null;
	public static HudLayerScreenManager Instance {
		get { return mInstance; }
	}

	void Awake(){
		mInstance = this;
	}

	void Start(){
		LoadScreen("HudLayerItemsManager");
	}
}

using UnityEngine;

using _GoogleAnalytics;

/// <summary>
/// Game play scene: loads level data, moves to the next level when the manager calls, and handles
/// pause, resume, back key, game over and revive pop-ups.
/// </summary>
public class GamePlayScene : SceneBase {

    public DucksManager mDucksManager;
    public WeaponsManager mWeaponsManager;
    public AlphaLayerHandler mPopUpAlphaLayer;
    public AccelerometerPanning mAccelerometerHandler;
    public int GameOverLimit;
    public int iNextSceenToLoad;
    public int mLevelNumber = 1;

    public int iReviveNo=1;
	//Manage reference created
	public static GamePlayScene mInstance = null;
	public static GamePlayScene Instance
	{
		get { return mInstance; }
	}
	
	void Start ()
    {
		mInstance = this;
		// Level data has to be loaded here, because DucksManager.Start reads LevelManager values
		// for its spawn delay.
		LevelManager._instances.CurrentLevelData(mLevelNumber);
		iReviveNo = 1;
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
	}

    void Update ()
    {
        androidKeysDown ();
    }


    //when a new level is Suatable for loading
    public void LoadNextLevel() {
		
		// The new level's data is loaded first so the spawn delay and first spawn use its values.
		mLevelNumber+= 1;
		LevelManager._instances.CurrentLevelData (mLevelNumber);
		DucksManager.mInstance.Update_mCreateDucksDelay ();
		DucksManager.mInstance.CreateDuckFirstTime ();
	}

	//when the scene is loaded 
	public override void sceneLoadComplete ()
    {
		base.sceneLoadComplete ();
		mAccelerometerHandler.startPanning();
     }
	
	

	//the whole scene paused with DIalog screen overlaid on screen
	public override void pauseTheScene ()
    {
		base.pauseTheScene();


		//disable all the input around the game play scene
		mAccelerometerHandler.enabled = false;

		// The dim layer fades to 0.9 for pause, and to 0.5 for game over.
		mPopUpAlphaLayer.fadeInAlphaLayer(0.5f, 0.9f);

		//calling pauseTheScene from other scripts, so has to create dynamically once
		//refer using singleton
		//disable the Hud Items
		if (HudLayerItemsManager.Instance!=null)
		{
			HudLayerItemsManager.Instance.disableHudItemsManager();
		}

        //disable the ObjectTracker in the scene
        if (OnScreenObjectTracker.Instance != null)
        {
            OnScreenObjectTracker.Instance.hideAllTrackers();
        }

		//disable all Ducks on Screen
		mDucksManager.pauseAllDuckMovements ();

	}

	//the whole screen now resumed from Dialog screen

	public override void resumeTheScene()
    {
		base.resumeTheScene ();
		
		
		mAccelerometerHandler.enabled = true;
		
		mPopUpAlphaLayer.fadeOutAlphaLayer(0.5f);

		if (HudLayerItemsManager.Instance!=null)
		{
			HudLayerItemsManager.Instance.enableHudItemsManager();
		}

        //enable the ObjectTracker in the scene again
		if (OnScreenObjectTracker.Instance != null)
        {
            OnScreenObjectTracker.Instance.showAllTrackers();
        }
		//resume all Ducks on Screen
		mDucksManager.resumeAllDuckMovements ();

	}
	
	

	//the whole scene destroyed with dialog screen
	public override void destroyScene()
    {
		base.destroyScene();
		
		mAccelerometerHandler.pausePanning();
	}
	
	public void gameOver()
    {
        mPopUpAlphaLayer.fadeInAlphaLayer(0.5f, 0.5f);
        PopUpScreenManager.Instance.loadGameOverPopUp();
    }

    //dont remove
    public void Revive()
    {
        PopUpScreenManager.Instance.loadGameRevivePopUp();
    }

	//function used to handle Ads, ads done response
	public void externalCallDone (eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
    {


		switch (reqType)
        {

		case eEXTERNAL_REQ_TYPE.RateApplication:

				// The status arrives as text; only "true" sets the rated flag, and any other value
				// resets the prompt counter.
				if (receivedStatus == "true")
                {
					PlayerPrefs.SetInt("IsRateItDone", 1);
				}
                else
                {
					PlayerPrefs.SetInt("RateItCount", 0);
				}

				break;
				
		default:
			break;
		}
	}
	protected override void backKeySelected()
    {
		// While paused, back goes to the open pop-up; otherwise it opens the pause menu.
		if (isScenePaused)
        {
			if (PopUpScreenManager.Instance!=null)
			{
				PopUpScreenManager.Instance.backSelected();
			}
		}
		else
        {
			if (HudLayerItemsManager.Instance!=null)
			{
				HudLayerItemsManager.Instance.pauseSelected();
			}
		}
	}

   
}

/*
 * Registers itself in Awake, then in Start fills the four counters from the saved coin total, the
 * selected gun's magazine stock and GamePlayScene's GameOverLimit, with kills at zero. Each
 * counter's setter also writes the number into its GUIText, so any script that assigns one updates
 * the screen, as WeaponsManager does for lives and magazines. Button presses arrive by name in
 * OnSelectedEvent, which plays the button sound and opens pop-ups through PopUpScreenManager,
 * which pauses the game.
 */
using UnityEngine;

/// <summary>
/// The game play HUD: coins, kills, magazines and lives, and the pause, add-coin and
/// add-magazine buttons, each of which opens its pop-up over the paused game.
/// </summary>
public class HudLayerItemsManager : GUIItemsManager {

	public static HudLayerItemsManager mInstance = null;
	public static HudLayerItemsManager Instance {
		get { return mInstance; }
	}

	public GUIText mCoinRemainingText;
	public GUIText mDucksKilledText;
	public GUIText mMagazineRemainingText;
	public GUIText mLifeRemainingText;
	public GameObject mAddCoinBtn;

	private int mNoOfCoinRemaining;
	private int mNoOfDucksKilled;
	private int mNoOfMagazineRemaining;
	private int mNoOfLifeRemaining;

	/// <summary>
	/// The setters are the only writes to the backing fields, so assign through the properties to
	/// keep the labels in step.
	/// </summary>
	public int NoOfCoinRemaining {
		get { return mNoOfCoinRemaining; }
		set { mNoOfCoinRemaining = value; mCoinRemainingText.text = value.ToString(); }
	}
	public int NoOfDucksKilled {
		get { return mNoOfDucksKilled; }
		set { mNoOfDucksKilled = value; mDucksKilledText.text = value.ToString(); }
	}
	public int NoOfMagazineRemaining {
		get { return mNoOfMagazineRemaining; }
		set { mNoOfMagazineRemaining = value; mMagazineRemainingText.text = value.ToString(); }
	}
	public int NoOfLifeRemaining {
		get { return mNoOfLifeRemaining; }
		set { mNoOfLifeRemaining = value; mLifeRemainingText.text = value.ToString(); }
	}

	void Awake(){
		mInstance = this;
	}

	void Start(){
		Init();
		NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins();
		NoOfDucksKilled = 0;
		NoOfMagazineRemaining = WeaponsManager.mInstance.GetNoOfMagazineSelectedGun(WeaponsManager.mInstance.GunNoInWeaponsManager);
		mResetTextureOfLife();
	}

	public override void OnSelectedEvent(GUIItem item){
		base.OnSelectedEvent(item);
		PlayAudioSounds.Instance.playSound("Button");
		if(item.name == "PauseButton"){
			pauseSelected();
		}else if(item.name == "AddCoinButton"){
			PopUpScreenManager.Instance.loadPurchgeCoinPupUp();
		}else if(item.name == "AddMagazineButton"){
			PopUpScreenManager.Instance.loadPurchgeMagazinePupUp();
		}
	}

	public void pauseSelected(){
		PopUpScreenManager.Instance.loadGamePausedPopUp();
	}

	public void mSetAddCoinBtnActive(bool state){
		mAddCoinBtn.SetActive(state);
	}

	// All lives shown again.
	public void mResetTextureOfLife(){
		// Only the shown count returns to the limit; WeaponsManager's miss count is reset on its
		// own, as VideoAdsScript does before calling this.
		NoOfLifeRemaining = GamePlayScene.mInstance.GameOverLimit;
	}

	public void disableHudItemsManager(){
		DisableAllButtons();
	}

	public void enableHudItemsManager(){
		EnableAllButtons();
	}
}

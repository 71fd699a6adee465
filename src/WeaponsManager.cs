using UnityEngine;

/// <summary>
/// The gun in use (WeaponToLoad + 1): a touch fires through the main camera at the animals on
/// screen (layer 9). A hit goes to the animal; a miss counts, and reaching GameOverLimit pauses the
/// game and offers the revive. An empty gun reloads from the gun's stored magazines, or waits for
/// one.
/// </summary>
public class WeaponsManager : MonoBehaviour {

	public static WeaponsManager mInstance = null;
	public static WeaponsManager Instance {
		get { return mInstance; }
	}

	public int GunNoInWeaponsManager;
	public int NoOfBulletMised = 0;
	public int mBulletsPerMagazine = 10;
	public int mBulletsInGun;
	private Vector3 mCameraStartPosition;

	void Awake(){
		mInstance = this;
		GunNoInWeaponsManager = PlayerPrefs.GetInt("WeaponToLoad") + 1;
		mBulletsInGun = mBulletsPerMagazine;
	}

	void Start(){
		mCameraStartPosition = Camera.main.transform.position;
	}

	void Update(){
		if(Input.GetMouseButtonDown(0) && !GamePlayScene.mInstance.isScenePaused && mBulletsInGun > 0){
			fire();
		}
	}

	private void fire(){
		mBulletsInGun--;
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100.0f, 1 << 9)){
			hit.collider.GetComponent<DuckBaseClass>().bulletHitTheDuck();
		}else{
			NoOfBulletMised++;
			HudLayerItemsManager.Instance.NoOfLifeRemaining = GamePlayScene.mInstance.GameOverLimit - NoOfBulletMised;
			if(NoOfBulletMised >= GamePlayScene.mInstance.GameOverLimit){
				GameDirector.Instance.pauseTheGame();
				GamePlayScene.mInstance.Revive();
			}
		}
		if(mBulletsInGun == 0){
			if(GetNoOfMagazineSelectedGun(GunNoInWeaponsManager) > 0){
				reloadCurrentWeapon();
			}else{
				weaponNeedsAddMagazin();
			}
		}
	}

	// Takes one magazine from the gun's stock.
	public void reloadCurrentWeapon(){
		SetNoOfMagazineSelectedGun(GunNoInWeaponsManager, -1);
		mBulletsInGun = mBulletsPerMagazine;
		HudLayerItemsManager.Instance.NoOfMagazineRemaining = GetNoOfMagazineSelectedGun(GunNoInWeaponsManager);
	}

	public void weaponNeedsAddMagazin(){
		Debug.Log("No magazines left: buy one to go on shooting");
	}

	// A revive refills the gun without taking a magazine.
	public void ReloadCurrentWeaponAfterRevive(){
		mBulletsInGun = mBulletsPerMagazine;
	}

	public int GetNoOfMagazineSelectedGun(int gunNo){
		switch(gunNo){
			case 1: return GameDataManager._instances.GetNoOfMagazine_1();
			case 2: return GameDataManager._instances.GetNoOfMagazine_2();
			case 3: return GameDataManager._instances.GetNoOfMagazine_3();
			default: return GameDataManager._instances.GetNoOfMagazine_4();
		}
	}

	// Adds the count to the gun's stock.
	public void SetNoOfMagazineSelectedGun(int gunNo, int count){
		switch(gunNo){
			case 1: GameDataManager._instances.SetNoOfMagazine_1(count); break;
			case 2: GameDataManager._instances.SetNoOfMagazine_2(count); break;
			case 3: GameDataManager._instances.SetNoOfMagazine_3(count); break;
			default: GameDataManager._instances.SetNoOfMagazine_4(count); break;
		}
	}

	public void ReSetCamera(){
		Camera.main.transform.position = mCameraStartPosition;
	}
}

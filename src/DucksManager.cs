using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using _GoogleAnalytics;

/// <summary>
/// Keeps a pool of animal objects that are created up front and reused, spawns them on a timer
/// until the level's count is reached, and starts the next level once all the pooled objects are
/// back.
/// </summary>
public class DucksManager : MonoBehaviour {

	//All Normal Ducks Prefab reference
	public GameObject[] mNormalDuckPrefabArry;
	public GameObject mNormalDuckPrefab;

	//Next Duck delay creation timer 
	private bool mDucksManagerPaused = false;
	public float mCreateDucksDelay = 1.0f; //set from unity Editor
	public int mkilledDuck = 0;
	public int mNumberOfDuckInCurrentLevel = 0;

	//Duck Generation delay variables
	private float mCurrCreateDucksDelay;

	private float mTimedelay = 5.0f;

	//reference of duck Parent object
	private GameObject mNormalDucksPool;
	public ArrayList mArrNormalDucksPool;

	//MAnage reference created
	public static DucksManager mInstance = null;
	public static DucksManager Instance {
		get { return mInstance; }
	}
	public Texture2D[] DeerTexture;
	public Material[] DeerMaterials;
	public Material DeerMaterial;

	public HashSet<int> hDeerPresant = new HashSet<int>();

	void Start () {
		//rough logic for duck delay creation
		mTimedelay = 110.0f / (LevelManager._instances._CurrentTargetSpeed *(LevelManager._instances._CurrentNoOfDuck + 1));
		Update_mCreateDucksDelay ();
		// The instance is set before the first spawn so callbacks from spawned animals can reach
		// it.
		mInstance = this;

		createNormalDucksPool ();

		// The first timed spawn waits the editor delay; later spawns wait mTimedelay.
		mCurrCreateDucksDelay = mCreateDucksDelay;
		CreateDuckFirstTime ();
	}
	public void CreateDuckFirstTime()
	{
		// The count is reset and then counted once for the spawn made right away, so Update only
		// adds the rest of the level.
		mNumberOfDuckInCurrentLevel = 0;

		mNumberOfDuckInCurrentLevel ++;
		createDuckNow ();
	}

	public void DeerTextureControl()
	{
		print (WeaponsManager.mInstance.GunNoInWeaponsManager+" "+DeerTexture.Length);
		if(WeaponsManager.mInstance.GunNoInWeaponsManager == 1||WeaponsManager.mInstance.GunNoInWeaponsManager == 2){
			transform.GetChild (0).renderer.material=DeerMaterials[0];
		}else{
			transform.GetChild (0).renderer.material=DeerMaterials[1];
		}
	}


	
	// Update is called once per frame
	void Update () {
		// Update stops spawning once the level's count is reached, and is not called while the
		// manager is disabled by pause.
		if(mNumberOfDuckInCurrentLevel < LevelManager._instances._CurrentNoOfDuck)
		{
				createDuck();
		}
	}
	public void Update_mCreateDucksDelay()
	{
		mCreateDucksDelay = LevelManager._instances._CurrentTargetSpeed;
		mCurrCreateDucksDelay = mCreateDucksDelay;
	}


	//function displays Ducks onto Screen
	private void createDuckNow()
	{
		createNormalDuckFromPool ();
	}
	private void createDuck()
	{
		
		mCurrCreateDucksDelay -= Time.deltaTime;
		
		if (mCurrCreateDucksDelay <= 0)
		{
			
			createNormalDuckFromPool ();

			//reset current created delay again
			mCurrCreateDucksDelay = mTimedelay;
			mNumberOfDuckInCurrentLevel++;
		}
	}


	//functions manage the Pool of ducks initially created than reused from this pool
	private void addNormalDuckToPool()
	{
		// The index range is 0 to 2, so the prefab array needs at least three entries.
		mNormalDuckPrefab = mNormalDuckPrefabArry[UnityEngine.Random.Range (0, 3)];
		// Idle pooled objects wait off to the side at z = 30.
		GameObject normalDuck = Instantiate (mNormalDuckPrefab, Vector3.forward * 30.0f, Quaternion.identity) as GameObject; 
		normalDuck.transform.parent = mNormalDucksPool.transform;
		mArrNormalDucksPool.Add (normalDuck);
	}
	private void createNormalDucksPool()
	{
		//create new gameobject and attach the pool
		mNormalDucksPool = new GameObject ();
		mNormalDucksPool.name = "Normal Ducks Pool";
		mNormalDucksPool.transform.parent = transform;

		mArrNormalDucksPool = new ArrayList ();

		// The pool starts with six objects; returnNormalDuckToPool takes a full pool to mean the
		// level is over.
		for (int count=0; count< 6; count ++)
		{
			addNormalDuckToPool();
		}

	}
	private void createNormalDuckFromPool() {

		if (mArrNormalDucksPool == null)
		{
			createNormalDucksPool ();
	   }

		// An empty pool grows by one; the level-end check counts the pool's children, so it still
		// means that every animal is back.
		if (mArrNormalDucksPool.Count == 0)
		{
		  addNormalDuckToPool ();
		}
		
		GameObject normalDuck = mArrNormalDucksPool [0] as GameObject;
		normalDuck.transform.GetChild (0).gameObject.GetComponent<Animation> ().Play (LevelManager._instances._sCurrentAnimationType);
		// Layer 9 is used for animals on screen and layer 15 for pooled ones; both the root and
		// its child meshes are switched together.
		normalDuck.layer = 9;
		normalDuck.transform.GetChild (0).gameObject.layer = normalDuck.layer;
		normalDuck.transform.GetChild (0).GetChild (3).gameObject.layer = normalDuck.layer;
		normalDuck.GetComponentInChildren<NormalDuck> ().createMovement ();

		// The object leaves the pool only after setup, so the front entry is always the one that
		// was prepared.
		mArrNormalDucksPool.RemoveAt (0);
		OnScreenObjectTracker.Instance.createTrackerFor (normalDuck.GetComponentInChildren<NormalDuck> ().gameObject);
		
	}
	public void returnNormalDuckToPool(GameObject normalDuck)
	{
		//Duck destroy so removed from the OnScreen Tracker List if it is Enimy
		OnScreenObjectTracker.Instance.removeTrackerFor (normalDuck.GetComponentInChildren<NormalDuck> ().gameObject);
	
		mArrNormalDucksPool.Add (normalDuck);
		
		normalDuck.transform.position = Vector3.forward * 30.0f;
		normalDuck.transform.rotation = Quaternion.identity;
		// Resets position, rotation and layer so the pooled object is parked out of view.
		normalDuck.layer = 15;
		normalDuck.transform.GetChild (0).gameObject.layer = normalDuck.layer;
		normalDuck.transform.GetChild (0).GetChild (3).gameObject.layer = normalDuck.layer;
		
		
		// A replacement is spawned right away only while kills are below the level-up limit.
		if (LevelManager._instances._currentLevelUpLimit > mkilledDuck) {
			
			createDuckNow ();
		}
		
		// Every pooled object back means none are on screen, so the kill count is reset and the
		// next level loads.
		if (mArrNormalDucksPool.Count == mNormalDucksPool.transform.childCount) {
			
				mkilledDuck = 0;
				GamePlayScene.mInstance.LoadNextLevel();

			}
	}


	//function used to pause/resume the Duck Generation during resume/pause condition triggered from outside
	public void pauseAllDuckMovements() {
		
		DuckBaseClass[] allDucks = GetComponentsInChildren<DuckBaseClass> ();
		
		foreach (DuckBaseClass duck in allDucks) {
			
			duck.pauseDuckMovement();
		}
		
		// Disabling the manager stops Update, which also halts the spawn timer.
		this.enabled = false;
		
	}
	
	public void resumeAllDuckMovements() {
		
		// The manager is enabled before the animals resume so spawning and movement start again
		// together.
		this.enabled = true;
		
		DuckBaseClass[] allDucks = GetComponentsInChildren<DuckBaseClass> ();
		
		foreach (DuckBaseClass duck in allDucks) {
			
			duck.resumeDuckMovement();
		}
		
	}
	
	public void StopAnimation()
	{
		// Expects the pool to be non-empty; it plays idle on the next object due to spawn.
		GameObject normalDuck = mArrNormalDucksPool [0] as GameObject;
		normalDuck.transform.GetChild (0).gameObject.GetComponent<Animation> ().Play ("idle");
	}
}

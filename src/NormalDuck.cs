/*
 * Sets up one pooled animal each time it is sent out. It resets the look, life and collider, picks
 * a free height lane and a side, then sends the animal to the mirrored point across the screen.
 * Start works out the horizontal spawn distance from the panning range. mYlevell reserves a lane
 * in the manager's shared set, and destroyDuck frees it before the object goes back to the pool.
 */
using UnityEngine;
using System.Collections;

public class NormalDuck : DuckBaseClass {

	
	public float mDuckCreateBoundXaxis;      
	public float mDuckCreateBoundYaxis;
	public float[] mYxies ; 
	public Texture2D[] ZombieTexture ;  

	public Material[] DeerMaterials;
	public Material ZombieMaterial;
	public SkinnedMeshRenderer mDuckRenderer;
	
	public Camera _GamePlyCamera;
	geDeerHitType meDeerHitType;
	
	void Start () {
		
		HudLayerItemsManager.Instance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins ();

		// Panning range plus 3, minus the world x of the screen point at one hundredth of the
		// width; createMovement uses it as the start x.
		mDuckCreateBoundXaxis = AccelerometerPanning.mInstance.mMovementAllowedInDirectionX + 3.0f - 1.0f*Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/100,0,0)).x;

	}

	IEnumerator Create()
	{
		yield return new WaitForSeconds(1.0f);
		createMovement ();
	}
	public int Ylevel = 0;

	public void createMovement()
	{
		Transform mTransform;
		mTransform = transform.GetChild (3);
		mTransform.renderer.material.shader = _Before;

	

		ZombieMaterial.mainTexture = ZombieTexture [UnityEngine.Random.Range (0, 4)];

		mTransform.renderer.material.color = new Color (mTransform.renderer.material.color.r,
		                                                mTransform.renderer.material.color.g, mTransform.renderer.material.color.b, 1);


		SetCollider (true);
		Die = false;
		LiveBar = 2;

		LegHit = 0;
		
		float mDuckXaxisLocation = mDuckCreateBoundXaxis;
		Ylevel = mYlevell ();
		float mDuckYaxisLocation = mYxies [Ylevel];

		transform.rotation = Quaternion.identity;
		transform.Rotate (Vector3.up * -90) ;
		_ZombieRotation.eulerAngles = Vector3.up * -90;
		// In half the spawns the start x is negated and the animal is turned a further 180
		// degrees.
		if (UnityEngine.Random.Range (0, 2) == 0) {
		
			mDuckXaxisLocation = mDuckXaxisLocation * -1;
			transform.Rotate(Vector3.up * 180);
			_ZombieRotation.eulerAngles = Vector3.up * 180;
		}
		mCreateLifeBar ();
		Vector3 mNormalDuckCreationLocation = new Vector3 (mDuckXaxisLocation,
		                                                   mDuckYaxisLocation,
		                                                   0);

		// The only waypoint mirrors the start across x = 0 at the same height: start (-9, y, 0)
		// gives target (9, y, 0).
		Vector3 movementPath1 = new Vector3( -1.0f*mNormalDuckCreationLocation.x,
		                                     mNormalDuckCreationLocation.y,
		                                     mNormalDuckCreationLocation.z);


		animation[LevelManager._instances._sCurrentAnimationType].speed = LevelManager._instances._icurrentDeerAnimationSpeed;


		transform.position = mNormalDuckCreationLocation;
		
		Vector3[] mNormalDuckCurrentMovementPath = new Vector3[1];
		mNormalDuckCurrentMovementPath [0] = movementPath1;
		
		createDuckMovement(mNormalDuckCurrentMovementPath);
	}

	int i;
	/// <summary>
	/// Draws lane 0, 1 or 2 until the shared set's Add succeeds, which both tests and reserves the
	/// lane until destroyDuck removes it.
	/// </summary>
	private int mYlevell()
	{
		i = UnityEngine.Random.Range(0,3);
		if(DucksManager.mInstance.hDeerPresant.Add(i)){
			return i;
		}
		return mYlevell();

	}
	public override int bulletHitTheDuck ()
	{
		// Die lets coins be paid only once per life, and createMovement clears it for the next
		// spawn.
		if (Die == false && base.bulletHitTheDuck () == 1) {
						GameDataManager._instances.SetTotalCoins (LevelManager._instances._CurrentDuckCost);
						HudLayerItemsManager.Instance.NoOfCoinRemaining = GameDataManager._instances.GetTotalCoins ();
						Die = true;
				}
		return 0;
	}

	protected override void destroyDuck ()
	{
		// The lane is freed first because returning to the pool may spawn a new animal at once,
		// and that spawn needs a free lane.
		DucksManager.mInstance.hDeerPresant.Remove (Ylevel);
		
		base.destroyDuck ();
		
		DucksManager.Instance.returnNormalDuckToPool (transform.parent.gameObject);

	}

	public void StopAnimation()
	{
		GetComponent<Animation> ().Play ("idle1");
	}
	protected enum NormalDuckmovement{LeftToRight, RightToLeft};
	
}

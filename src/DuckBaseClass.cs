using UnityEngine;

public enum geDeerHitType { }

/// <summary>
/// Base of the animals: walks a path at the level's speed, takes hits until its lives are gone,
/// then lies dead for a moment before destroyDuck. Paused animals neither walk nor count down.
/// </summary>
public class DuckBaseClass : MonoBehaviour {

	public Shader _Before;
	public Quaternion _ZombieRotation;
	public bool Die = false;
	public int LiveBar;
	public int LegHit;
	// Shown while the animal walks.
	public GameObject mLifeBar;

	private Vector3[] mPath;
	private int mPathIndex;
	private bool mIsPaused = false;
	private float mDeadTime = -1.0f;

	void Update(){
		if(mIsPaused) return;
		if(mDeadTime >= 0.0f){
			mDeadTime -= Time.deltaTime;
			if(mDeadTime < 0.0f){
				destroyDuck();
			}
			return;
		}
		if(mPath == null) return;
		Vector3 target = mPath[mPathIndex];
		Vector3 next = Vector3.MoveTowards(transform.position, target, LevelManager._instances._CurrentTargetSpeed * Time.deltaTime);
		transform.position = next;
		if(next.x == target.x && next.y == target.y && next.z == target.z){
			mPathIndex++;
			if(mPathIndex == mPath.Length){
				destroyDuck();
			}
		}
	}

	public void SetCollider(bool state){
		collider.enabled = state;
	}

	protected void mCreateLifeBar(){
		mLifeBar.SetActive(true);
	}

	protected void createDuckMovement(Vector3[] path){
		mPath = path;
		mPathIndex = 0;
		mDeadTime = -1.0f;
	}

	// Returns 1 on the killing hit, which also counts the kill.
	public virtual int bulletHitTheDuck(){
		LiveBar--;
		if(LiveBar > 0) return 0;
		SetCollider(false);
		mLifeBar.SetActive(false);
		mPath = null;
		mDeadTime = 1.0f;
		animation.Play("die");
		DucksManager.mInstance.mkilledDuck++;
		HudLayerItemsManager.Instance.NoOfDucksKilled++;
		return 1;
	}

	protected virtual void destroyDuck(){
		mPath = null;
		mDeadTime = -1.0f;
		SetCollider(false);
		mLifeBar.SetActive(false);
	}

	public void pauseDuckMovement(){
		mIsPaused = true;
	}

	public void resumeDuckMovement(){
		mIsPaused = false;
	}
}

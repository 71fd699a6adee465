using UnityEngine;

/// <summary>
/// Base of the actions that the pop-ups carry as components. runAction starts one; it then runs
/// over the frames for its duration.
/// </summary>
public class CAction : MonoBehaviour {

	public float mDuration = 0.0f;
	private float mElapsed;
	private bool mIsRunning = false;

	public void runAction(){
		startAction();
		mIsRunning = true;
	}

	void Update(){
		if(mIsRunning && stepAction(Time.deltaTime)){
			mIsRunning = false;
		}
	}

	public virtual void startAction(){
		mElapsed = 0.0f;
	}

	// Returns true once the action has ended.
	public virtual bool stepAction(float deltaTime){
		mElapsed += deltaTime;
		float t = mDuration > 0.0f ? Mathf.Clamp01(mElapsed / mDuration) : 1.0f;
		updateAction(t);
		return t >= 1.0f;
	}

	// t runs from 0 to 1 over the duration.
	public virtual void updateAction(float t){
	}
}

using UnityEngine;

public enum EaseType { IN, OUT }

/// <summary>
/// Runs another action with exponential easing: IN starts slow, OUT ends slow.
/// </summary>
public class CEaseExponential : CAction {

	private CAction mAction;
	private EaseType mEaseType;

	public void actionWithAction(CAction action, EaseType easeType){
		mAction = action;
		mEaseType = easeType;
	}

	public override void startAction(){
		mDuration = mAction.mDuration;
		base.startAction();
		mAction.startAction();
	}

	public override void updateAction(float t){
		if(mEaseType == EaseType.IN){
			mAction.updateAction(t <= 0.0f ? 0.0f : Mathf.Pow(2.0f, 10.0f * (t - 1.0f)));
		}else{
			mAction.updateAction(t >= 1.0f ? 1.0f : 1.0f - Mathf.Pow(2.0f, -10.0f * t));
		}
	}
}

using UnityEngine;

/// <summary>
/// An instant action that calls back, as the last step of a sequence.
/// </summary>
public class CCallFunc : CAction {

	public delegate void CallBack();

	private CallBack mCallBack;

	public void actionWithCallBack(CallBack callBack){
		mCallBack = callBack;
		mDuration = 0.0f;
	}

	public override void updateAction(float t){
		if(mCallBack != null){
			mCallBack();
		}
	}
}

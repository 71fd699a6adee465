/*
 * Runs its actions in order from its own Update, stepping only the current one. When one ends, the
 * next starts at once and is stepped with zero time, so instant steps finish in the same frame.
 */
using UnityEngine;

/// <summary>
/// Runs its actions one after another.
/// </summary>
public class CSequence : CAction {

	private CAction[] mActions;
	private int mIndex;

	public void actionWithActions(params CAction[] actions){
		mActions = actions;
	}

	public override void startAction(){
		mIndex = 0;
		mActions[0].startAction();
	}

	public override bool stepAction(float deltaTime){
		while(mIndex < mActions.Length && mActions[mIndex].stepAction(deltaTime)){
			deltaTime = 0.0f;
			mIndex++;
			if(mIndex < mActions.Length){
				mActions[mIndex].startAction();
			}
		}
		return mIndex >= mActions.Length;
	}
}

/*
 * Moves an object linearly to an x, y position over the duration. It starts from where the object
 * is at startAction and keeps its z unchanged.
 */
using UnityEngine;

public class CMoveTo : CAction {

	private GameObject mTarget;
	private Vector2 mTo;
	private Vector3 mFrom;

	public void actionWith(GameObject target, Vector2 position, float duration){
		mTarget = target;
		mTo = position;
		mDuration = duration;
	}

	public override void startAction(){
		base.startAction();
		mFrom = mTarget.transform.position;
	}

	public override void updateAction(float t){
		mTarget.transform.position = Vector3.Lerp(mFrom, new Vector3(mTo.x, mTo.y, mFrom.z), t);
	}
}

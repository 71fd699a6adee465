/*
 * Fades a GUITexture's colour linearly over the duration, from the colour it has when the action
 * starts to the colour given in actionWith.
 */
using UnityEngine;

public class CChangeColorGUITexture : CAction {

	private GUITexture mTexture;
	private Color mTo;
	private Color mFrom;

	public void actionWith(GUITexture texture, Color color, float duration){
		mTexture = texture;
		mTo = color;
		mDuration = duration;
	}

	public override void startAction(){
		base.startAction();
		mFrom = mTexture.color;
	}

	public override void updateAction(float t){
		mTexture.color = Color.Lerp(mFrom, mTo, t);
	}
}

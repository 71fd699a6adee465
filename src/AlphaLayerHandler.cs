/*
 * Fades the alpha of the GUITexture on its own object. It passes the target colour to the
 * CChangeColorGUITexture on the same object and runs it, so both components must be attached.
 */
using UnityEngine;

/// <summary>
/// The dim layer behind the pop-ups: fades its GUITexture's alpha.
/// </summary>
public class AlphaLayerHandler : MonoBehaviour {

	public void fadeInAlphaLayer(float duration, float alpha){
		fadeAlphaLayerTo(alpha, duration);
	}

	public void fadeOutAlphaLayer(float duration){
		fadeAlphaLayerTo(0.0f, duration);
	}

	private void fadeAlphaLayerTo(float alpha, float duration){
		GUITexture layer = GetComponent<GUITexture>();
		CChangeColorGUITexture action = GetComponent<CChangeColorGUITexture>();
		// Keeps the current RGB, so only alpha changes; fading out always aims at alpha 0.
		action.actionWith(layer, new Color(layer.color.r, layer.color.g, layer.color.b, alpha), duration);
		action.runAction();
	}
}

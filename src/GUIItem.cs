using UnityEngine;

/// <summary>
/// A touchable item of a screen: a touch on it goes to the items manager above it.
/// </summary>
public class GUIItem : MonoBehaviour {

	protected virtual void OnMouseUpAsButton(){
		for(Transform t = transform; t != null; t = t.parent){
			GUIItemsManager manager = t.GetComponent<GUIItemsManager>();
			if(manager != null){
				manager.OnSelectedEvent(this);
				return;
			}
		}
	}
}

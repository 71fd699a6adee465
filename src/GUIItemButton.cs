using UnityEngine;

/// <summary>
/// A button: while disabled it ignores touches.
/// </summary>
public class GUIItemButton : GUIItem {

	private bool mDisabled = false;

	public void setDisabled(bool disabled){
		mDisabled = disabled;
	}

	public bool isEnabled(){
		return !mDisabled;
	}

	protected override void OnMouseUpAsButton(){
		if(isEnabled()){
			base.OnMouseUpAsButton();
		}
	}
}

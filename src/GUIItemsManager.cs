using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE { Entering, Settled, Exiting }

/// <summary>
/// Base of every screen: receives its items' touches, enters and exits in a short transition, and
/// enables or disables all of its buttons at once.
/// </summary>
public class GUIItemsManager : MonoBehaviour {

	public ScreenManager _screenManager;
	public eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Entering;

	private float mTransitionTime = 0.3f;
	private GUIItemButton[] mButtons = new GUIItemButton[0];

	// Called from the screens' Start, while the screen is still the screen manager's child.
	protected void Init(){
		_screenManager = transform.parent.GetComponent<ScreenManager>();
		mButtons = GetComponentsInChildren<GUIItemButton>();
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		Invoke("enterCompleted", mTransitionTime);
	}

	private void enterCompleted(){
		if(meState == eGUI_ITEMS_MANAGER_STATE.Entering){
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			ManagerEntered();
		}
	}

	public void exitItemsManager(){
		if(meState == eGUI_ITEMS_MANAGER_STATE.Exiting) return;
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		Invoke("exitCompleted", mTransitionTime);
	}

	private void exitCompleted(){
		ManagerExited();
		Destroy(gameObject);
	}

	public virtual void OnSelectedEvent(GUIItem item){
	}

	protected virtual void ManagerEntered(){
	}

	protected virtual void ManagerExited(){
	}

	public void DisableAllButtons(){
		foreach(GUIItemButton button in mButtons){
			button.setDisabled(true);
		}
	}

	public void EnableAllButtons(){
		foreach(GUIItemButton button in mButtons){
			button.setDisabled(false);
		}
	}
}

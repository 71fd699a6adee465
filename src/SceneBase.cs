using UnityEngine;

/// <summary>
/// Base of every scene's root script. It makes itself GameDirector's current scene in Awake, so
/// the subclasses keep Start and Update, and gets sceneLoadComplete once the scene has loaded.
/// </summary>
public class SceneBase : MonoBehaviour {

	public bool isScenePaused = false;

	void Awake(){
		GameDirector.Instance.mCurrentScene = this;
		Invoke("sceneLoadComplete", 0.0f);
	}

	// Called from the subclasses' Update so the hardware back key reaches backKeySelected.
	protected void androidKeysDown(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			backKeySelected();
		}
	}

	public virtual void sceneLoadComplete(){
	}

	public virtual void destroyScene(){
	}

	public virtual void pauseTheScene(){
		isScenePaused = true;
	}

	public virtual void resumeTheScene(){
		isScenePaused = false;
	}

	protected virtual void backKeySelected(){
	}
}

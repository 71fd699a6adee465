using UnityEngine;

/// <summary>
/// Kept across scenes and made on first use: replaces scenes and pauses or resumes the current one.
/// </summary>
public class GameDirector : MonoBehaviour {

	private static GameDirector mInstance = null;
	public static GameDirector Instance {
		get {
			if(mInstance == null){
				GameObject go = new GameObject("GameDirector");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<GameDirector>();
			}
			return mInstance;
		}
	}

	public SceneBase mCurrentScene;

	public void replaceScene(string sceneName){
		if(mCurrentScene != null){
			mCurrentScene.destroyScene();
		}
		Application.LoadLevel(sceneName);
	}

	public void pauseTheGame(){
		mCurrentScene.pauseTheScene();
	}

	public void resumeTheGame(){
		mCurrentScene.resumeTheScene();
	}
}

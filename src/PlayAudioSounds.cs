using UnityEngine;

/// <summary>
/// Kept across scenes and made on first use: plays the effects while they are on, and the
/// background music while the music setting is on. The player has no speaker here, so each sound
/// is printed.
/// </summary>
public class PlayAudioSounds : MonoBehaviour {

	private static PlayAudioSounds mInstance = null;
	public static PlayAudioSounds Instance {
		get {
			if(mInstance == null){
				GameObject go = new GameObject("PlayAudioSounds");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<PlayAudioSounds>();
			}
			return mInstance;
		}
	}

	public string mBgMusic;
	public bool mIsBgMusicPlaying = false;

	public void playSound(string soundName){
		if(MainMenuItemsManager.SoundEnable){
			Debug.Log("sound " + soundName);
		}
	}

	public void playBgMusic(string musicName){
		mBgMusic = musicName;
		toggleBgMusic();
	}

	// Follows the stored music setting.
	public void toggleBgMusic(){
		mIsBgMusicPlaying = MainMenuItemsManager.MusicEnable;
		Debug.Log("music " + mBgMusic + (mIsBgMusicPlaying ? " playing" : " stopped"));
	}
}

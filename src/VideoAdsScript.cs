using UnityEngine;

/// <summary>
/// The revive by video ad: once the video has been watched, the player continues as after a paid
/// revive, for free.
/// </summary>
public class VideoAdsScript {

	public static VideoAdsScript instance = new VideoAdsScript();

	public void ShowVideoAds(){
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads, string.Empty, videoAdsDone);
	}

	private void videoAdsDone(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus){
		if(receivedStatus != "true") return;
		WeaponsManager.mInstance.NoOfBulletMised = 0;
		HudLayerItemsManager.mInstance.mResetTextureOfLife();
		GameReviveGUIScript.instance.CloseScreenManager();
		GameDirector.Instance.resumeTheGame();
		HudLayerItemsManager.mInstance.mSetAddCoinBtnActive(true);
		WeaponsManager.mInstance.ReloadCurrentWeaponAfterRevive();
	}
}

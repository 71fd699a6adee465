using UnityEngine;

public enum eEXTERNAL_REQ_TYPE {
	InAppConsumable, InAppNonConsumable, Show_FullScreen_Ads, Show_Video_Ads, RateApplication,
	Send_Score, Show_Score, MicStatus, ApplicationQuit
}

public enum eEXTERNAL_BackGround_FullAds { Activate, Deactivate }

public enum eEXTERNAL_Build_Type { Free, FreeWithAlphonso, Premium, Custom, CustomWithQuit, CustomWithIAP }

/// <summary>
/// Kept across scenes and made on first use: hands each request to the phone's native side and
/// passes its answer to the request's callback.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour {

	public delegate void ExternalCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

	private static ExternalInterfaceHandler mInstance = null;
	public static ExternalInterfaceHandler Instance {
		get {
			if(mInstance == null){
				GameObject go = new GameObject("ExternalInterfaceHandler");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<ExternalInterfaceHandler>();
			}
			return mInstance;
		}
	}

	// Set per build, as in the editor.
	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;

	private eEXTERNAL_BackGround_FullAds mBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds {
		get { return mBackGroundAds; }
		set {
			mBackGroundAds = value;
			PhoneNativeSide.Request("BackGroundAds", value.ToString());
		}
	}

	public bool IsMicOn {
		get { return PhoneNativeSide.Request("IsMicOn", string.Empty) == "1"; }
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId, ExternalCallBack callBack){
		string status = PhoneNativeSide.Request(reqType.ToString(), requestedId);
		if(callBack != null){
			callBack(reqType, requestedId, status);
		}
	}
}

/*
 * Drives the main menu of a sniper game. Start reads saved settings from PlayerPrefs and
 * GameDataManager, shows or locks the four guns and their coin and magazine counts, and hides
 * controls that the build type does not use. OnSelectedEvent is the single input path: it matches
 * the tapped item by its name, then opens popups, buys guns or magazines with coins, toggles
 * sound, music and the control scheme, or sends store, score and quit requests to
 * ExternalInterfaceHandler. Popups slide in and out as eased move sequences over a fading alpha
 * layer, and each completion callback re-enables the buttons for the new state. iPopUpNo records
 * which popup is open, so the back key can close the right one.
 */
using UnityEngine;

public class MainMenuItemsManager : GUIItemsManager {
	public bool SFXEnable = true;
	
    /// <summary>
    /// Assigned in Start, so Instance returns null until Start has run.
    /// </summary>
    public static MainMenuItemsManager mInstance = null;
    public static MainMenuItemsManager Instance { get 
										{ 
											return mInstance; 
										} 
    }


	public GameObject _BackGroundCube;
	
	public Texture2D[] _BackGroundTexture;

	public GUIItemButton _AccelarationBtn;
	
	public GUIItemButton _JoisticBtn;
	
	public Texture2D[] _ControlLvlImg;
	
	public GUITexture _AccelartionImg;
	
	public GUITexture _JoisticImg;

	public GUIText _AdsRemoveText;

	public GUIText _GunUnLockPrice;
	
	public Texture2D[] mAddMagzineBtnTexture;

	public Camera _PopUpCamera;
	
	public GameObject mPurchasePopUp;
	
	public GameObject mBuyMagazinePopUp;

	public GameObject mSettingPopUp;
	
	public GameObject mBuyCoinsPopUp;
	
	public GameObject mLowBalanceMsgPopUp;

	public GameObject mMusicsOnButton;
	
	public GUIItemButton Gun1;

	public GUIItemButton Gun2;
	
	public GUIItemButton Gun3;
	
	public GUIItemButton Gun4;
	
	public GameObject mMusicsOffButton;

	public GameObject mSFXOnBtn;
	
	public GameObject mSFXOffBtn;

	public GameObject mAccelarationBtn;
	
	public GameObject mJoisticBtn;
	
	public GUIText[] mArrGunBestKills;
	
	public GUIText mCoins;
	
	public GUITexture mAlphaLayer;
	
	public GUIItemButton mBuyBtton;
	
	public GUIItemButton mCancelButton;
	
	public GameObject[] mArrLockImages;
	
	public GameObject[] mGunImage;

	public GUITexture SettingScale;
	
	public GUIItemButton mColseSettingBtton;
	
	public GUIItemButton AddMagazineBtn1;
	
	public GUIItemButton AddMagazineBtn2;
	
	public GUIItemButton AddMagazineBtn3;
	
	public GUIItemButton AddMagazineBtn4;
	
	public GUIItemButton CoinsBuyBtn1;
	
	public GUIItemButton CoinsBuyBtn2;
	
	public GUIItemButton CoinsBuyBtn3;
	
	public GUIItemButton SettingBtn;
	
    public GUIItemButton AddRemoveBtn;

    public GUIItemButton AddCoinBtn;

	public GUIItemButton MagazineBuy2;
	
	public GUIItemButton MagazineBuy3;
	
	public GUIItemButton MagazineBuy4;
	
	public GUIItemButton MagazineCloseBtn;
	
	public GUIItemButton LowBalanceMsgYesBtn;
	
	public GUIItemButton LowBalanceMsgNoBtn;
	
	public GUIItemButton LowBalanceMsgBackBtn;
	
	GUILayer test;

	public GUITexture _mCoinPic;
	
	public GUITexture _CoinBg;

	GameObject mcam=null;

	/// <summary>
	/// Slider position as a fraction of screen width, from 0 to 1. Start loads it, Update changes
	/// it while the settings popup is open, and the CloseSettingPopUp handler saves it.
	/// </summary>
	float newMousePos;
	
	float oldMousePos;
	
	/// <summary>
	/// True only while the settings popup is open. Update ignores all input while it is false.
	/// </summary>
	bool AllowSetting=false;
	
	float CurrentPosX;
	
	float CurrentYPosY;
	
	/// <summary>
	/// Gun number, 2 to 4, whose purchase popup is showing. It stays -1 until a locked gun is
	/// tapped, and the BuyButton handler prices and unlocks this gun.
	/// </summary>
	private int mCurrentSelectedGun = -1;

	/// <summary>
	/// Duration shared by every popup slide and every alpha-layer fade.
	/// </summary>
	private float purchasePopUpAnimationSpeed = 0.3f;
	
	public GUITexture[] _bulletButton;
	
	public GUIText _TotalCoin;
	
	public GUIText[] _TotalMagazine;
	
	public GUIText _TotalMagazineForSelectedGunDisply;

	/// <summary>
	/// Bounds of the slider's touch area, as fractions of the screen. Start widens x to the range 0
	/// to 1, so in practice only the y band from 0.2 to 0.3 limits a drag.
	/// </summary>
	private float xLeftBoundry=0.18f,xRightBoundry=0.78f,yUpBoundry=0.3f,yDownBoundry=0.2f;
	
	/// <summary>
	/// Code for the popup on screen: 0 none, 1 gun purchase, 2 magazines, 3 coins, 4 settings.
	/// LowBalanceMsgPopUp adds 5 to the code, so a low-balance popup reads 5 after a failed gun
	/// purchase and 7 when it opens over the magazine popup.
	/// </summary>
	public int iPopUpNo=0;
    
	public ButtonSelection _buttonselection;
	
	public Material[] BgMaterial;

	public GUIItemButton _AddsBtn;

	public Material _bgmat;

	public GameObject _loadingScreen;

	/// <summary>
	/// Gun number, 1 to 4, set by the magazine-add buttons. SetMagazineForGun credits the magazines
	/// to this gun.
	/// </summary>
	private int SelectedGunForMagazine=-1;

	public GameObject _gameObject;

	public GUIText _GunName;

	public GUITexture _LineBar;

	/// <summary>
	/// Screen size captured in Start, used to turn mouse pixels into fractions.
	/// </summary>
	private float mfWidth;
	private float mfHeight;

	/// <summary>
	/// The slider is clamped between the x positions of these two images.
	/// </summary>
	public GUITexture _LeftLimitImg;
	public GUITexture _RightLimitImg;

	
	public GameObject NormalText;
	public GameObject CustomText;

	public GameObject CustomQuit;
    
    public GameObject _LeaderBoardButton;
    public GameObject _ShopButton;
    
    public GameObject _OptOutOn;
    public GameObject _OptOutoff;
    public GameObject Info;
    public GameObject Privacypolicy;
    public GameObject Optouttext;

    public GameObject AddsText;
	
    /// <summary>
    /// Set when the settings popup opens; nothing in this class clears it.
    /// </summary>
    public bool SettingsPage;
	
	/// <summary>
	/// One vector reused each frame to write the slider position.
	/// </summary>
	private Vector3 mPosition;
	
	#region function

	/// <summary>
	/// Sound counts as on only when IsSoundEnable holds 1. A missing key reads 0, so sound starts
	/// off until it is first written.
	/// </summary>
	static public bool SoundEnable 
	{
        get 
		 {return (PlayerPrefs.GetInt("IsSoundEnable")==1)?true:false;}
        set {PlayerPrefs.SetInt("IsSoundEnable", value?1:0);}
	}
	
	/// <summary>
	/// Music counts as on only when IsMusicEnable holds 1. A missing key reads 0, so music starts
	/// off.
	/// </summary>
	static public bool MusicEnable 
	{
        get {return (PlayerPrefs.GetInt("IsMusicEnable")==1)?true:false;}
        set {PlayerPrefs.SetInt("IsMusicEnable", value?0:1);}
	}

	#endregion




	/// <summary>
	/// Builds the menu from saved state. mInstance and Init come first, then the control, sound,
	/// kill, coin and magazine widgets are set. The popup camera and the background object are
	/// looked up by name before the slider is placed and music starts.
	/// </summary>
	void Start () {
        CustomText.SetActive(false);
		CustomQuit.SetActive(false);
		
        // Switches the full-screen background ads to Activate each time the menu starts.
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds=eEXTERNAL_BackGround_FullAds.Activate;

        if(ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.FreeWithAlphonso)
        {
            // Only the FreeWithAlphonso build polls the mic status, every half second from the
            // first frame, so the opt-out buttons follow changes that happen outside this menu.
            InvokeRepeating("SetMicButtonStatus", 0.0f, 0.5f);
        }   		
        
		mfWidth=Screen.width;
		mfHeight=Screen.height;
		
		
	    GameDataManager._instances._IsTutorialActive=true;
		
		// Widens the horizontal touch bounds to the whole screen.
		xLeftBoundry=0.0f;
		xRightBoundry=1.0f;
		
		mInstance = this;
		Init();

			// The parity of SniperCtr picks the control scheme. When it is even, the acceleration
			// button is disabled and shows image 2, and the joystick button is enabled and shows
			// image 1. When it is odd, this is reversed and the acceleration button shows image 0.
			// A missing key reads 0, so a first run counts as even.
			if(PlayerPrefs.GetInt("SniperCtr")%2==0)
			{
					_AccelarationBtn.setDisabled(true);
					_AccelartionImg.texture=_ControlLvlImg[2];
					
					_JoisticBtn.setDisabled(false);

					_JoisticImg.texture=_ControlLvlImg[1];
			}
			else if(PlayerPrefs.GetInt("SniperCtr")%2!=0)
			{
					_JoisticBtn.setDisabled(true);
					_JoisticImg.texture=_ControlLvlImg[2];
				
					_AccelartionImg.texture=_ControlLvlImg[0];
					_AccelarationBtn.setDisabled(false);
			}
				// When GetAddsBool returns 1, the remove-ads label is blanked.
				if (GameDataManager._instances.GetAddsBool()==1)
				{
						_AdsRemoveText.text=string.Empty;
						
				}

			// A ControlPrefab of 0, which includes a missing key, is replaced by 1.
			if(PlayerPrefs.GetInt("ControlPrefab")==0)
			{
				PlayerPrefs.SetInt("ControlPrefab",1);
			}

            // Hides the loading screen if an object named loadingScreen exists.
            _loadingScreen = GameObject.Find("loadingScreen");

            if (_loadingScreen != null)
                _loadingScreen.transform.active = false;


            // Each pair gets opposite disabled states, so only the button that matches the saved
            // flag is clickable. For example, with sound on, the On button is enabled and the Off
            // button is disabled.
            mSFXOnBtn.GetComponent<GUIItemButton>().setDisabled(!SoundEnable);
            mSFXOffBtn.GetComponent<GUIItemButton>().setDisabled(SoundEnable);

            mMusicsOnButton.GetComponent<GUIItemButton>().setDisabled(!MusicEnable);
            mMusicsOffButton.GetComponent<GUIItemButton>().setDisabled(MusicEnable);


            // reloadBestKill must run before lockTheGunsNotPurchased, which overwrites the counts
            // of locked guns with NA.
            reloadBestKill();

			lockTheGunsNotPurchased();

            ReloadCoins();
		
		    ReloadMagazine();
            // The scene must contain an object named PopUpCamera that has a camera component, or
            // the next line has nothing to read.
            mcam = GameObject.Find("PopUpCamera");
			
		    _PopUpCamera=mcam.camera;
	
		// A stored value of 0 is treated as unset. The default of 0.4 is written back, so a new
		// player sees the slider at 40% of the screen width.
		if (GameDataManager._instances.GetAccelerationBar()==0.0f)
			{
			newMousePos=0.4f;
				GameDataManager._instances.SetAccelerationBar(newMousePos);
			}
			else
			{
				newMousePos=GameDataManager._instances.GetAccelerationBar();
			}
			// The gun handlers swap the material on this BackGround object.
			_gameObject=GameObject.Find("BackGround");

			// Only the x position of the slider changes; y and z are kept.
			SettingScale.transform.position=new Vector3(newMousePos,SettingScale.transform.position.y,SettingScale.transform.position.z);
				
			PlayAudioSounds.Instance.playBgMusic("MenuTune");
		
			CheckAndroidBuild();

		}
    
        /// <summary>
        /// Shows or hides menu controls by build type. Free, Premium and every Custom variant hide
        /// the opt-out, privacy and info items, while FreeWithAlphonso shows the privacy, info and
        /// opt-out text and leaves the two opt-out buttons to SetMicButtonStatus. The Custom
        /// variants also hide the leaderboard, and all of them except CustomWithIAP hide the shop.
        /// CustomWithQuit also shows its quit button. A build type with no case here changes
        /// nothing.
        /// </summary>
        void CheckAndroidBuild()
        {
            
            switch (ExternalInterfaceHandler.Instance.BuildType)
            {
                case eEXTERNAL_Build_Type.Free:
                    {
                        _OptOutoff.SetActive(false);
                        _OptOutOn.SetActive(false);
                        Privacypolicy.SetActive(false);
                        Info.SetActive(false);
                        Optouttext.SetActive(false);
                        break;
                    }
                case eEXTERNAL_Build_Type.FreeWithAlphonso:
                    {
                        Privacypolicy.SetActive(true);
                        Info.SetActive(true);
                        Optouttext.SetActive(true);
                        break;
                    }
                case eEXTERNAL_Build_Type.Premium:
                    {
                        _AdsRemoveText.gameObject.SetActive(false);
                        _OptOutoff.SetActive(false);
                        _OptOutOn.SetActive(false);
                        Privacypolicy.SetActive(false);
                        Info.SetActive(false);
                        Optouttext.SetActive(false);
                        break;
                    }
                    case eEXTERNAL_Build_Type.Custom:
                    {
                        _ShopButton.SetActive(false);
                        _LeaderBoardButton.SetActive(false);
                        _AdsRemoveText.gameObject.SetActive(false);
                        _OptOutoff.SetActive(false);
                        _OptOutOn.SetActive(false);
                        Privacypolicy.SetActive(false);
                        Info.SetActive(false);
                        Optouttext.SetActive(false);
                        break;
                    }
                case eEXTERNAL_Build_Type.CustomWithQuit:
                    {
                        _ShopButton.SetActive(false);
                        _LeaderBoardButton.SetActive(false);
                        _AdsRemoveText.gameObject.SetActive(false);
                        _OptOutoff.SetActive(false);
                        _OptOutOn.SetActive(false);
                        Privacypolicy.SetActive(false);
                        Info.SetActive(false);
                        Optouttext.SetActive(false);
						CustomQuit.SetActive(true);
                        break;
                    }
                case eEXTERNAL_Build_Type.CustomWithIAP:
                    {
                        _LeaderBoardButton.SetActive(false);
                        _AdsRemoveText.gameObject.SetActive(false);
                        _OptOutoff.SetActive(false);
                        _OptOutOn.SetActive(false);
                        Privacypolicy.SetActive(false);
                        Info.SetActive(false);
                        Optouttext.SetActive(false);
                        break;
                    }
            }
        }


        /// <summary>
        /// Prepares the low-balance popup before a gun tap or a magazine purchase that may open it.
        /// Free, FreeWithAlphonso, Premium and CustomWithIAP hide the Back button and keep Yes and
        /// No. Custom and CustomWithQuit hide Yes and No and switch to the custom text, which
        /// leaves Back as the only exit.
        /// </summary>
        void CheckCustomPopUp()
        {
            switch (ExternalInterfaceHandler.Instance.BuildType)
            {
                case eEXTERNAL_Build_Type.Free:
                    {
                        LowBalanceMsgBackBtn.gameObject.SetActive(false);                       
                        break;
                    }
                case eEXTERNAL_Build_Type.FreeWithAlphonso:
                    {
                        LowBalanceMsgBackBtn.gameObject.SetActive(false);                      
                        break;
                    }
                case eEXTERNAL_Build_Type.Premium:
                    {
                        LowBalanceMsgBackBtn.gameObject.SetActive(false);
                        break;
                    }
                case eEXTERNAL_Build_Type.Custom:
                    {
                        LowBalanceMsgYesBtn.gameObject.SetActive(false);
                        LowBalanceMsgNoBtn.gameObject.SetActive(false);
                        NormalText.SetActive(false);
                        CustomText.SetActive(true);
                        break;
                    }
                case eEXTERNAL_Build_Type.CustomWithQuit:
                    {
                        LowBalanceMsgYesBtn.gameObject.SetActive(false);
                        LowBalanceMsgNoBtn.gameObject.SetActive(false);
                        NormalText.SetActive(false);
                        CustomText.SetActive(true);
                        break;
                    }
                case eEXTERNAL_Build_Type.CustomWithIAP:
                    {
                        LowBalanceMsgBackBtn.gameObject.SetActive(false);
                        break;
                    }
            }
        }
        
		
        /// <summary>
        /// Does nothing unless the settings popup has set AllowSetting.
        /// </summary>
        void Update()
		{

			if(AllowSetting==true)
			{
					// Converts pixels to fractions. For example, on an 800-pixel-wide screen a
					// touch at x 320 gives 0.4.
					CurrentPosX=Input.mousePosition.x/mfWidth;
					
					CurrentYPosY=Input.mousePosition.y/mfHeight;
						
							// Without braces, this check covers only the bounds test below it. The
							// two clamps after it run every frame while AllowSetting is true,
							// whether or not the button is held.
							if(Input.GetMouseButton(0)==true)
								
								if(CurrentPosX>xLeftBoundry && CurrentPosX<xRightBoundry &&
									CurrentYPosY>yDownBoundry && CurrentYPosY<yUpBoundry)
								{

									// The slider follows the pointer's horizontal fraction
									// directly, so newMousePos is the value the close handler
									// saves.
									newMousePos=Input.mousePosition.x/mfWidth;
									
									mPosition.Set(newMousePos, SettingScale.transform.position.y, SettingScale.transform.position.z);
										
									SettingScale.transform.position=mPosition;
								}
								
								// Clamping copies the limit image's whole position, y and z
								// included, not just its x.
								if(SettingScale.transform.position.x>=_RightLimitImg.transform.position.x)
								{
									
									SettingScale.transform.position=_RightLimitImg.transform.position;
								
								}
								if(SettingScale.transform.position.x<=_LeftLimitImg.transform.position.x)
								{
								
									SettingScale.transform.position=_LeftLimitImg.transform.position;
								}
				}	
				
  		}
    
    

    /// <summary>
    /// Gun 1 is never locked, so the loops check guns 2 to 4. Loop index i maps to gun i+1, to slot
    /// i-1 in the lock and gun-image arrays, and to slot i in the best-kill texts. For example, i =
    /// 2 checks gun 3 and uses lock slot 1 and kill slot 2. A gun that has been bought has its
    /// images pushed 10 units back on z and then hidden. A locked gun keeps them shown, and its
    /// kill count reads NA.
    /// </summary>
    private void lockTheGunsNotPurchased()
    {
        for (int i = 1; i < 4; i++)
        {
            if (isGunEnabled(i+1))
            {
                mArrLockImages[i-1].transform.position-=new Vector3(0,0,10);
                mGunImage[i - 1].transform.position-=new Vector3(0,0,10);
            }
            else
            {
                mArrGunBestKills[i].text = "NA";
            }
        }
        
        // The second pass sets visibility: images of bought guns are hidden and images of locked
        // guns are shown.
        for (int i = 1; i < 4; i++)
        {
            if (isGunEnabled(i + 1))
            {
                mArrLockImages[i-1].SetActive(false);
				mGunImage[i - 1].SetActive(false);
            }
            else
            {
                mArrLockImages[i-1].SetActive(true);
				mGunImage[i - 1].SetActive(true);
            }
        }
    }

    /// <summary>
    /// The music buttons follow MusicEnable, the music flag, as Start and toggleBG do. Both
    /// buttons are left enabled.
    /// </summary>
    protected override void ManagerEntered() {
		base.ManagerEntered();
		this.mMusicsOffButton.SetActive (!MusicEnable);
		this.mMusicsOnButton.SetActive (MusicEnable);
		this.mMusicsOnButton.GetComponent<GUIItemButton>().setDisabled (false);
		this.mMusicsOffButton.GetComponent<GUIItemButton>().setDisabled (false);

      
    }

    /// <summary>
    /// Slots 0 to 3 follow the gun order of the four gun images: Winchester, Mauser, Savage, then
    /// Modern.
    /// </summary>
    public void reloadBestKill() 
	{
        mArrGunBestKills[0].text = WinchesterRifle.WeaponBestKill.ToString();
        mArrGunBestKills[1].text = MauserRifle.WeaponBestKill.ToString();
        mArrGunBestKills[2].text = SavageRifle.WeaponBestKill.ToString();
        mArrGunBestKills[3].text = ModernRifle.WeaponBestKill.ToString();
    }

	public void ReloadCoins() 
	{
        mCoins.text = GameDataManager._instances.GetTotalCoins().ToString();
	}

	#region buttonEvents

	/// <summary>
	/// Dispatches a tap by the item's name. The names checked are all different, so at most one
	/// block acts on a tap, even though some blocks are chained with else and some are not.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item) {
		// Taps are ignored once the manager has started exiting.
		if (this.meState == eGUI_ITEMS_MANAGER_STATE.Exiting) {
			return;
		}

		base.OnSelectedEvent (item);

  		// A tap on a gun image counts only when the pointer is not over that gun's bullet button.
  		// Gun 1 needs no unlock check and always loads as WeaponToLoad 0.
  		if(item.name == "3_1_gun_image" && _bulletButton[0].HitTest(Input.mousePosition) == false)
        {
                CheckCustomPopUp();

				// Guns 1 and 2 use background material 0, and guns 3 and 4 use material 1.
				_gameObject.transform.renderer.material=BgMaterial[0];

    			PlayAudioSounds.Instance.playSound("Button");
    			
                DisableAllButtons();
			
			PlayerPrefs.SetInt("WeaponToLoad",0);

                _screenManager.closeCurrentItemsManager(); 

        }

		// If gun 2 has been bought, it is stored as WeaponToLoad 1 and the menu closes. Otherwise
		// it becomes the gun to buy and the purchase popup opens.
		if(item.name == "3_2_gun_image" && _bulletButton[1].HitTest(Input.mousePosition) == false)
        {
                CheckCustomPopUp();

				_gameObject.transform.renderer.material=BgMaterial[0];

    			PlayAudioSounds.Instance.playSound("Button");
    			
                DisableAllButtons();
			
	    		if (isGunEnabled(2))

				{	
					PlayerPrefs.SetInt("WeaponToLoad",1);
					
	            	_screenManager.closeCurrentItemsManager();
	    		}
	    		else 
				{
	    			mCurrentSelectedGun = 2;
	    			showPurchaseGunPopUp();
	    		}
        }

        // Gun 3 follows the same pattern: WeaponToLoad 2 if bought, the purchase popup if not.
        if(item.name == "4_1_gun_image" && _bulletButton[2].HitTest(Input.mousePosition) == false)
        {
                CheckCustomPopUp();

				_gameObject.transform.renderer.material=BgMaterial[1];
					print(_BackGroundTexture[1].name);

    			PlayAudioSounds.Instance.playSound("Button");
    		
                DisableAllButtons();
    			
    			if (isGunEnabled(3))
				{
					PlayerPrefs.SetInt("WeaponToLoad",2);
    				_screenManager.closeCurrentItemsManager();
    			}
    			else 
				{
    				mCurrentSelectedGun = 3;
    				showPurchaseGunPopUp();
    			}
        }
        // Gun 4 follows the same pattern: WeaponToLoad 3 if bought, the purchase popup if not.
        if(item.name == "4_2_gun_image" && _bulletButton[3].HitTest(Input.mousePosition) == false)
        {
                CheckCustomPopUp();

				_gameObject.transform.renderer.material=BgMaterial[1];

    			PlayAudioSounds.Instance.playSound("Button");
    			
                DisableAllButtons();
    			
    			if (isGunEnabled(4))
				{
					PlayerPrefs.SetInt("WeaponToLoad",3);
    				_screenManager.closeCurrentItemsManager();
    			}
    			else 
				{
    				mCurrentSelectedGun = 4;
    				showPurchaseGunPopUp();
    			}
        }

        // Magazines for gun 1 can always be bought. The next three handlers first require their
        // gun to be unlocked. Each handler shows that gun's current count in the popup before it
        // slides in.
        if (item.name == "3_1_gun_Magazine_Addimage")
            {
                PlayAudioSounds.Instance.playSound("Button");
                SelectedGunForMagazine = 1;
                _TotalMagazineForSelectedGunDisply.text = GameDataManager._instances.GetNoOfMagazine_1().ToString();
                DisableAllButtons();
                BuyMagazinePopUp();
        }

		if (item.name == "3_2_gun_Magazine_Addimage")
		{
			if(isGunEnabled(2))
			{
                PlayAudioSounds.Instance.playSound("Button");
                SelectedGunForMagazine = 2;
                _TotalMagazineForSelectedGunDisply.text = GameDataManager._instances.GetNoOfMagazine_2().ToString();
                DisableAllButtons();
                BuyMagazinePopUp();
            }
		}
        if (item.name == "4_1_gun_Magazine_Addimage")
		{
			if(isGunEnabled(3))
			{
           		PlayAudioSounds.Instance.playSound("Button");
                SelectedGunForMagazine = 3;
                _TotalMagazineForSelectedGunDisply.text = GameDataManager._instances.GetNoOfMagazine_3().ToString();
                DisableAllButtons();
                BuyMagazinePopUp();
            }
		}
        if (item.name == "4_2_gun_Magazine_Addimage")
		{
			if(isGunEnabled(4))
			{
            	PlayAudioSounds.Instance.playSound("Button");
				SelectedGunForMagazine = 4;
                _TotalMagazineForSelectedGunDisply.text = GameDataManager._instances.GetNoOfMagazine_4().ToString();
                DisableAllButtons();
                BuyMagazinePopUp();
            }
		}

        // Yes in the low-balance popup closes it and the magazine popup, and opens the coin store.
        // The gun, add-coin, setting and magazine-add buttons stay disabled while the store is up.
        if (item.name == "Yes")
        {
                DisableAllButtons();
                PlayAudioSounds.Instance.playSound("Button");
                hideLowBalanceMsgPopUp();
                hideBuyMagazinePopUp();
                BuyCoinsPopUp();
                DisableGunBtn();
                DisableAddNSettingBtn();
                DisableAddMagazineBtn();
        }

        // No closes the low-balance and magazine popups and re-enables the menu buttons.
        if (item.name == "No")
        {
            hideLowBalanceMsgPopUp();
			hideBuyMagazinePopUp();
            PlayAudioSounds.Instance.playSound("Button");
			enableBuyMagazineButton();
			EnableAddNSettingBtn();
			enableBuyCoinsButton();
			enableGunBtn();
        }
        
        
        // Back does exactly what No does; it is the exit used by the Custom builds.
        if (item.name == "Back")
        {
            hideLowBalanceMsgPopUp();
            hideBuyMagazinePopUp();
            PlayAudioSounds.Instance.playSound("Button");
            enableBuyMagazineButton();
            EnableAddNSettingBtn();
            enableBuyCoinsButton();
            enableGunBtn();
        }
		
		if (item.name == "SFXButtonOff" || item.name == "SFXButtonOn")
		{
			PlayAudioSounds.Instance.playSound("Button");
			 toggleSFX(); 
		}
		
		
		// Each tap adds 1 to SniperCtr and so flips its parity. For example, going from 3 to 4
		// makes it even, which disables the acceleration button and enables the joystick button.
		if (item.name == "AccelarationBtn"||item.name == "joisticBtn")
		{
			
			PlayerPrefs.SetInt("SniperCtr",PlayerPrefs.GetInt("SniperCtr")+1);
			if(PlayerPrefs.GetInt("SniperCtr")%2==0)
			{
					_AccelarationBtn.setDisabled(true);
					_AccelartionImg.texture=_ControlLvlImg[2];
					
					_JoisticBtn.setDisabled(false);
					_JoisticImg.texture=_ControlLvlImg[1];
			}
			else if(PlayerPrefs.GetInt("SniperCtr")%2!=0)
			{
					_JoisticBtn.setDisabled(true);
					_JoisticImg.texture=_ControlLvlImg[2];
					
					_AccelartionImg.texture=_ControlLvlImg[0];
					_AccelarationBtn.setDisabled(false);
			}
			Debug.Log(""+PlayerPrefs.GetInt("SniperCtr"));
		}
		
		
		if (item.name == "MusicsButtonOff" || item.name == "MusicsButtonOn")
		{
            PlayAudioSounds.Instance.playSound("Button");
            toggleBG(); 
		}
        else if(item.name=="5_1_Setting_Button")
	    {
                DisableAllButtons();
				SettingsPage =true;
            
	            if(ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.FreeWithAlphonso)
                {
                    SettingsAlphanso();
                }
            
                 AccelerationSetting();
                 PlayAudioSounds.Instance.playSound("Button");
	    }
        
        else if (item.name == "BuyButton") 
		{
                DisableAllButtons();
                
                PlayAudioSounds.Instance.playSound("Button");

                if(GameDataManager._instances.GetTotalCoins() >= GunLevels._instances.GunPricTable(mCurrentSelectedGun))
                {
                	GameDataManager._instances.SetTotalCoins(-(GunLevels._instances.GunPricTable(mCurrentSelectedGun)));
                	unlockCurrentSelectedGun();
					ReloadCoins();
             	}
             	
				else
                {
					AddCoinBtn.setDisabled(false);

					// Hiding the purchase popup resets iPopUpNo to 0, so LowBalanceMsgPopUp then
					// sets it to 5.
					hidePurchaseGunPopUp();
					
					DisableGunBtn();

					DisableAddNSettingBtn();

					DisableBuyMagazineButton();
					LowBalanceMsgPopUp();
				}
				
				// This runs on both branches, so the add-coin button ends up enabled even after
				// LowBalanceMsgPopUp has disabled it.
				AddCoinBtn.setDisabled(false);
	    } 
		
		else if (item.name == "CancelButton") 
		{
			// Cancel is enabled while the purchase popup shows, so backKeySelected takes its hide
			// branch here.
			backKeySelected();
			PlayAudioSounds.Instance.playSound("Button");
			
			AddCoinBtn.setDisabled(false);
		}
        
		else if(item.name == "CloseSettingPopUp")
		{
            // Closing settings stops Update from moving the slider and saves the current slider
            // fraction as the acceleration bar before the popup slides away.
            AddCoinBtn.setDisabled(false);
            
            PlayAudioSounds.Instance.playSound("Button");
			
			AllowSetting=false;
			
			GameDataManager._instances.SetAccelerationBar(newMousePos);
			
			backKeySelectedForAccelaration();
	    }        
        
        		

        
		else if(item.name == "PrivacyPolicy")
    	 {
    		 PlayAudioSounds.Instance.playSound("Button");
    	        // Opens the privacy policy page in the external browser.
    	        Application.OpenURL("http://www.studio.example/privacy-policy/");
    	 }
         else if(item.name == "OptOutOn")
         {
             PlayAudioSounds.Instance.playSound("Button");
            // The opt-out buttons send MicStatus "1" or "0". MicCallback then redraws the buttons
            // from the handler's reported state.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", MicCallback);
         }
         else if (item.name == "OptOutOff")
         {
             PlayAudioSounds.Instance.playSound("Button");
             ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", MicCallback);
         }
		
        else if (item.name == "1_1_Coins_AddButton")
        {
            PlayAudioSounds.Instance.playSound("Button");
            DisableAllButtons();
            BuyCoinsPopUp();
        }

        // The coin and ads labels are registered with GameDataManager so the purchase callback can
        // update them. The character at index 10 of the name is the pack digit, so "BuyCoinBtn3"
        // sends pack "3".
        if(item.name== "BuyCoinBtn1" ||item.name== "BuyCoinBtn2" ||item.name== "BuyCoinBtn3" ||item.name== "BuyCoinBtn4")
        {
        	DisableAllButtons();
			GameDataManager._instances.SetTextReferance(_TotalCoin,_AdsRemoveText);
            PlayAudioSounds.Instance.playSound("Button");
            switch(item.name[10])
            {
                case '1':
                {
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1",GameDataManager._instances.InAppPurchase); 
                    break;
                }
                case '2':
                {
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "2",GameDataManager._instances.InAppPurchase); 
                    break;
                }
                case '3':
                {
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "3",GameDataManager._instances.InAppPurchase); 
                    break;
                }
                case '4':
                {
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "4",GameDataManager._instances.InAppPurchase); 
                    break;
                }
            }
        }
        // The back key arrives as a selected item named backKeySelected. That item is destroyed
        // once the popup-specific back action has run.
        if (item.name == "backKeySelected")
        {
            mBackKeySelected();
            DestroyObject(item.gameObject);
        }

        // Closes the coin store and re-enables the gun, add-coin, setting and magazine-add
        // buttons.
        if (item.name == "CloseBuyCoinPupUp")
        {
        	DisableAllButtons();
            PlayAudioSounds.Instance.playSound("Button");
            hideBuyCoinsPopUp();
            enableGunBtn();
            EnableAddNSettingBtn();
            EnableAddMagazineBtn();
        }

        
        // The character at index 14 of the name is the pack digit. Packs 1 to 4 give 1, 2, 5 or 10
        // magazines for 400, 500, 1000 or 1500 coins; for example, "BuyMagazineBtn3" buys 5
        // magazines for 1000 coins.
        if(item.name== "BuyMagazineBtn1" ||item.name== "BuyMagazineBtn2" ||item.name== "BuyMagazineBtn3" ||item.name== "BuyMagazineBtn4")
        {
            CheckCustomPopUp();
        	DisableAllButtons();
            PlayAudioSounds.Instance.playSound("Button");
            switch (item.name[14])
            {
                case '1':
                {
                    SetMagazineForGun(1,400);
                    break;
                }
                case '2':
                {
                    SetMagazineForGun(2,500);
                    break;
                }
                case '3':
                {
                    SetMagazineForGun(5, 1000);
                    break;
                }
                case '4':
                {
                    SetMagazineForGun(10, 1500);
                    break;
                }
            }
        }
        // Closes the magazine popup and re-enables the gun, add-coin and setting buttons.
        if(item.name== "CloseBuyMagazinePupUp")
        {
        	DisableAllButtons();
            PlayAudioSounds.Instance.playSound("Button");
            hideBuyMagazinePopUp();
            enableGunBtn();
            EnableAddNSettingBtn();
        }
        if (item.name == "5_2_RemoveAds_Button")
        {
			// The button and the label are handed over so the non-consumable purchase callback can
			// disable the one and blank the other.
			GameDataManager._instances.SetAddRemoveBtn(AddRemoveBtn);
			GameDataManager._instances.SetTextReferance(_TotalCoin,_AdsRemoveText);

		       ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", GameDataManager._instances.InAppPurchase);
        }
        
        
        if (item.name == "5_3_GameCenter_Button"){
            // Asks the external handler to show the score board, with no callback.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, null);
            Debug.Log("game center");
        }
        
        
        if (item.name == "Quit"){
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
        }
    }
    
    
    #region Alphanso

    void SettingsAlphanso()
    {
        SetMicButtonStatus();
    }

    /// <summary>
    /// Ignores its arguments and just redraws the opt-out buttons from the current mic state.
    /// </summary>
    void MicCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        SetMicButtonStatus();
    }

    /// <summary>
    /// When the mic is on, only the Off button shows, since that button sends "0". When it is off,
    /// only the On button shows.
    /// </summary>
    void SetMicButtonStatus()
    {
        Debug.Log("OptOutchecked");
        if (ExternalInterfaceHandler.Instance.IsMicOn)
        {
            _OptOutoff.gameObject.SetActive(true);
            _OptOutOn.gameObject.SetActive(false);
        }
        else
        {
            _OptOutoff.gameObject.SetActive(false);
            _OptOutOn.gameObject.SetActive(true);
        }
    }
    #endregion
    void mRemoveAdd()
    {
        GameDataManager._instances.SetAddsBool();
        AddRemoveBtn.setDisabled(true);
    }


	/// <summary>
	/// Buys magazines when the price is no more than the coin total, so an exact balance is enough:
	/// 400 coins buy the single-magazine pack. The count goes to the gun in SelectedGunForMagazine,
	/// and the popup display is refreshed from the stored count.
	/// </summary>
	void SetMagazineForGun(int NoOfMagazine, int SelectedMagzinePrice)
    {
        if (SelectedMagzinePrice <= GameDataManager._instances.GetTotalCoins())
        {
            switch (SelectedGunForMagazine)
            {
					case 1:
						{
                            GameDataManager._instances.SetNoOfMagazine_1(NoOfMagazine);
							_TotalMagazineForSelectedGunDisply.text=GameDataManager._instances.GetNoOfMagazine_1().ToString();
                            break;
                        }
					case 2:
						{
							GameDataManager._instances.SetNoOfMagazine_2(NoOfMagazine);
							_TotalMagazineForSelectedGunDisply.text=GameDataManager._instances.GetNoOfMagazine_2().ToString();
                            break;
                        }
					case 3:
						{
							GameDataManager._instances.SetNoOfMagazine_3(NoOfMagazine);
							_TotalMagazineForSelectedGunDisply.text=GameDataManager._instances.GetNoOfMagazine_3().ToString();
                            break;
                        }
					case 4:
						{
							GameDataManager._instances.SetNoOfMagazine_4(NoOfMagazine);
							_TotalMagazineForSelectedGunDisply.text=GameDataManager._instances.GetNoOfMagazine_4().ToString();
                            break;
                        }
                }

            // The coins are charged after the magazines are credited. Both the coin display and
            // the per-gun magazine displays are then reloaded.
            GameDataManager._instances.SetTotalCoins(-SelectedMagzinePrice);
            ReloadCoins();
            ReloadMagazine();
        }
        else
        {
            // With too few coins, the magazine buttons are disabled and the low-balance popup
            // opens on top, which takes iPopUpNo from 2 to 7.
            DisableBuyMagazineButton();
            LowBalanceMsgPopUp();
        }
    }
    



    /// <summary>
    /// The cancel button is enabled only between the end of the purchase popup's slide-in and the
    /// start of its hide. An enabled cancel button therefore means that popup is up; in any other
    /// state, a back press quits the application.
    /// </summary>
    public void backKeySelected() 
	{
		PlayAudioSounds.Instance.playSound("Button");
		if(mCancelButton.isEnabled())
        {
            hidePurchaseGunPopUp(); 
       		DisableAllButtons();
        }
        else
        {
            Debug.Log("Quit");
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
        }
	}
	
	/// <summary>
	/// Hides the settings popup only when its close button is enabled, which happens once the
	/// slide-in has finished.
	/// </summary>
	public void backKeySelectedForAccelaration() 
	{
		PlayAudioSounds.Instance.playSound("Button");
		if(mColseSettingBtton.isEnabled())
        {
        	hideSettingGunPopUp();
       		DisableAllButtons();
        }
	}
	#endregion

	#region SFX&BG

	/// <summary>
	/// The sound setter stores the flag directly, so after the flip both the visibility and the
	/// clickable state of the SFX buttons match the new value.
	/// </summary>
	private void toggleSFX() 
	{
		SoundEnable = !SoundEnable;
		this.mSFXOffBtn.SetActive (!SoundEnable);
		this.mSFXOnBtn.SetActive(SoundEnable);
        this.mSFXOnBtn.GetComponent<GUIItemButton>().setDisabled (!SoundEnable);
        this.mSFXOffBtn.GetComponent<GUIItemButton>().setDisabled (SoundEnable);
	}

	private void toggleBG() 
	{
		// Writing MusicEnable stores the inverse (true → 0) while reading compares with 1.
		// Assigning !MusicEnable therefore leaves the stored value unchanged, and the explicit
		// flip below is the single change. For example, stored 1 → the setter writes 1 → the flip
		// writes 0.
		MusicEnable = !MusicEnable;
        this.mMusicsOffButton.SetActive (MusicEnable);
        this.mMusicsOnButton.SetActive(!MusicEnable);
        this.mMusicsOnButton.GetComponent<GUIItemButton>().setDisabled (MusicEnable);
        this.mMusicsOffButton.GetComponent<GUIItemButton>().setDisabled (!MusicEnable);

        if (PlayerPrefs.GetInt("IsMusicEnable") == 0)
            PlayerPrefs.SetInt("IsMusicEnable", 1);
        else
            PlayerPrefs.SetInt("IsMusicEnable", 0);

        // After the saved flag and the buttons are updated, the audio player toggles the
        // background music.
        PlayAudioSounds.Instance.toggleBgMusic();
	}

	#endregion

	#region gunStateController

	/// <summary>
	/// The key joins the gun number into the name, for example "Gun_3Enabled". A missing key reads
	/// 0, which counts as locked.
	/// </summary>
	private bool isGunEnabled(int gunIndex) 
	{
		return PlayerPrefs.GetInt("Gun_" + gunIndex + "Enabled") == 1;
	}

	/// <summary>
	/// Accepts guns 2 to 4. Images use slot gunIndex-2 and the kill text uses slot gunIndex-1, so
	/// buying gun 3 moves lock and gun-image slot 1 and sets kill slot 2 from NA to 0.
	/// </summary>
	private void enableGunAfterPurchase(int gunIndex) 
	{
		PlayerPrefs.SetInt("Gun_" + gunIndex + "Enabled", 1);
		mArrLockImages[gunIndex - 2].transform.localPosition -= new Vector3(0,0,10);
		mGunImage[gunIndex - 2].transform.localPosition -= new Vector3(0,0,10);
		mArrGunBestKills[gunIndex - 1].text = "0";
	}



	/// <summary>
	/// Loads the gameplay scene once this manager has exited. The gun handlers store WeaponToLoad
	/// before they call closeCurrentItemsManager.
	/// </summary>
	protected override void ManagerExited() {
		base.ManagerExited();
		GameDirector.Instance.replaceScene("GamePlay");
	}
	#endregion

	#region GUIMotionController

	/// <summary>
	/// Loads the chosen gun's price and name from GunLevels into the popup, darkens the alpha layer
	/// and slides the popup to y 0.5. Buy and Cancel are enabled only when the slide ends.
	/// </summary>
	void showPurchaseGunPopUp() 
	{
		iPopUpNo=1;
		GunLevels._instances.CurrentLevelData(mCurrentSelectedGun);
		_GunUnLockPrice.text="Buy Gun "+ GunLevels._instances._CurrentGunPrice +" Coins Only/-";
		_GunName.text= GunLevels._instances._currentGunName;
		print("gun mane"+GunLevels._instances._currentGunName);
		AddCoinBtn.setDisabled(true);
		fadeAlphaLayerTo (0.47058823529412f, EaseType.OUT);
		movePurchaseGunPopUpTo (0.5f, new CCallFunc.CallBack(enablePurchaseButtons), EaseType.OUT);
	}

	/// <summary>
	/// The buttons are disabled before the popup slides back to y 1.5, so they cannot be pressed
	/// during the animation. EnableAllButtons runs when the slide ends.
	/// </summary>
	void hidePurchaseGunPopUp() 
	{
		iPopUpNo=0;
		disablePurchaseButtons ();
		fadeAlphaLayerTo(0.0f, EaseType.IN);
		movePurchaseGunPopUpTo(1.5f, new CCallFunc.CallBack(EnableAllButtons), EaseType.IN);
	}
	
	/// <summary>
	/// Disables the close button, clears the alpha layer and slides settings back to y 1.5 before
	/// the menu buttons return.
	/// </summary>
	void hideSettingGunPopUp() 
	{
		iPopUpNo=0;
		disableCloseSettingButtons();
		fadeAlphaLayerTo(0.0f, EaseType.IN);
		moveSettingPopUpTo(1.5f, new CCallFunc.CallBack(EnableAllButtons), EaseType.IN);
	}

	/// <summary>
	/// The coin store leaves to y 1.55, with its buy buttons disabled first.
	/// </summary>
	void hideBuyCoinsPopUp() 
	{
		iPopUpNo=0;
		DisableBuyCoinsButton();
		fadeAlphaLayerTo(0.0f, EaseType.IN);
		moveBuyCoinsPopUpTo(1.55f, new CCallFunc.CallBack(EnableAllButtons), EaseType.IN);
	}

    void hideLowBalanceMsgPopUp()
    {
        iPopUpNo = 0;
        DisableLowBalanceButton();
        fadeAlphaLayerTo(0.0f, EaseType.IN);
        moveLowBalanceMsgPopUpTo(1.5f, new CCallFunc.CallBack(EnableAllButtons), EaseType.IN);
    }
    /// <summary>
    /// The magazine popup leaves to y 2.0, and EnableAllButtons runs when it arrives.
    /// </summary>
    void hideBuyMagazinePopUp()
    {
        iPopUpNo = 0;
        DisableBuyCoinsButton();
        fadeAlphaLayerTo(0.0f, EaseType.IN);
        moveBuyMagazinePopUpTo(2.0f, new CCallFunc.CallBack(EnableAllButtons), EaseType.IN);
    }
	
	#region buttonStateHandler

	/// <summary>
	/// Used as the completion callback of the purchase popup's slide-in.
	/// </summary>
	void enablePurchaseButtons()
	{
		mBuyBtton.setDisabled(false);
		mCancelButton.setDisabled(false);
	}

	void enableCloseSettingButton()
	{
		mColseSettingBtton.setDisabled(false);
	}

    void enableBuyCoinsButton()
    {
        CoinsBuyBtn1.setDisabled(false);
        CoinsBuyBtn2.setDisabled(false);
        CoinsBuyBtn3.setDisabled(false);
    }

    void enableBuyMagazineButton()
    {
        MagazineBuy2.setDisabled(false);
        MagazineBuy3.setDisabled(false);
        MagazineBuy4.setDisabled(false);
        MagazineCloseBtn.setDisabled(false);
    }

    void enableGunBtn()
    {
        Gun1.setDisabled(false);
        Gun2.setDisabled(false);
        Gun3.setDisabled(false);
        Gun4.setDisabled(false);
    }
    void DisableAddMagazineBtn()
    {
        AddMagazineBtn1.setDisabled(true);
        AddMagazineBtn2.setDisabled(true);
        AddMagazineBtn3.setDisabled(true);
        AddMagazineBtn4.setDisabled(true);
    }
    void EnableAddMagazineBtn()
    {
        AddMagazineBtn1.setDisabled(false);
        AddMagazineBtn2.setDisabled(false);
        AddMagazineBtn3.setDisabled(false);
        AddMagazineBtn4.setDisabled(false);
    }
    void DisableGunBtn()
    {
        Gun1.setDisabled(true);
        Gun2.setDisabled(true);
        Gun3.setDisabled(true);
        Gun4.setDisabled(true);
    }
    void DisableAddNSettingBtn()
    {
        AddCoinBtn.setDisabled(true);
        SettingBtn.setDisabled(true);
    }
    void EnableAddNSettingBtn()
    {
        AddCoinBtn.setDisabled(false);
        SettingBtn.setDisabled(false);
    }

    void enableLowBalanceButton()
    {
        LowBalanceMsgNoBtn.setDisabled(false);
        LowBalanceMsgYesBtn.setDisabled(false);
    }

    void DisableLowBalanceButton()
    {
        LowBalanceMsgNoBtn.setDisabled(true);
        LowBalanceMsgYesBtn.setDisabled(true);
    }
    void DisableBuyCoinsButton()
    {
        CoinsBuyBtn1.setDisabled(true);
        CoinsBuyBtn2.setDisabled(true);
        CoinsBuyBtn3.setDisabled(true);
    }

    void DisableBuyMagazineButton()
    {
        MagazineBuy2.setDisabled(true);
        MagazineBuy3.setDisabled(true);
        MagazineBuy4.setDisabled(true);
        MagazineCloseBtn.setDisabled(true);
    }
	
	void disablePurchaseButtons()
	{
		mBuyBtton.setDisabled(true);
		mCancelButton.setDisabled(true);
	}

	void disableCloseSettingButtons()
	{
		mColseSettingBtton.setDisabled(true);
	}

	#endregion

	#region actionsWrapper
	/// <summary>
	/// Reuses the action components attached to the popup. The move is wrapped in an exponential
	/// ease, and the sequence runs the eased move and then the callback, so the callback fires only
	/// after the popup arrives. Each popup has its own components, so two popups can animate at
	/// once, as when the No handler hides two of them.
	/// </summary>
	void movePurchaseGunPopUpTo(float yPos, CCallFunc.CallBack moveCompletedCallBack, EaseType easeType) {
		CMoveTo move = mPurchasePopUp.GetComponent<CMoveTo>();
		CEaseExponential moveEase = mPurchasePopUp.GetComponent<CEaseExponential>();
		CCallFunc callFun = mPurchasePopUp.GetComponent<CCallFunc>();
		CSequence seq = mPurchasePopUp.GetComponent<CSequence>();

		move.actionWith(mPurchasePopUp,new Vector2(0.5f,yPos),this.purchasePopUpAnimationSpeed);

		moveEase.actionWithAction(move,easeType);
		callFun.actionWithCallBack(moveCompletedCallBack);

		seq.actionWithActions(moveEase, callFun);

		seq.runAction (); 
		
	}


	void moveSettingPopUpTo(float yPos, CCallFunc.CallBack moveCompletedCallBack, EaseType easeType) {
		CMoveTo move = mSettingPopUp.GetComponent<CMoveTo>();
		CEaseExponential moveEase = mSettingPopUp.GetComponent<CEaseExponential>();
		CCallFunc callFun = mSettingPopUp.GetComponent<CCallFunc>();
		CSequence seq = mSettingPopUp.GetComponent<CSequence>();

		move.actionWith(mSettingPopUp,new Vector2(0.5f,yPos),this.purchasePopUpAnimationSpeed);

		moveEase.actionWithAction(move,easeType);
		callFun.actionWithCallBack(moveCompletedCallBack);
		seq.actionWithActions(moveEase, callFun);

		seq.runAction (); 
		
	}


	void moveBuyCoinsPopUpTo(float yPos, CCallFunc.CallBack moveCompletedCallBack, EaseType easeType) {
		CMoveTo move = mBuyCoinsPopUp.GetComponent<CMoveTo>();
		CEaseExponential moveEase = mBuyCoinsPopUp.GetComponent<CEaseExponential>();
		CCallFunc callFun = mBuyCoinsPopUp.GetComponent<CCallFunc>();
		CSequence seq = mBuyCoinsPopUp.GetComponent<CSequence>();

		move.actionWith(mBuyCoinsPopUp,new Vector2(0.5f,yPos),this.purchasePopUpAnimationSpeed);

		moveEase.actionWithAction(move,easeType);
		callFun.actionWithCallBack(moveCompletedCallBack);
		seq.actionWithActions(moveEase, callFun);

		seq.runAction (); 
		
	}

    void moveLowBalanceMsgPopUpTo(float yPos, CCallFunc.CallBack moveCompletedCallBack, EaseType easeType)
    {
        CMoveTo move = mLowBalanceMsgPopUp.GetComponent<CMoveTo>();
        CEaseExponential moveEase = mLowBalanceMsgPopUp.GetComponent<CEaseExponential>();
        CCallFunc callFun = mLowBalanceMsgPopUp.GetComponent<CCallFunc>();
        CSequence seq = mLowBalanceMsgPopUp.GetComponent<CSequence>();

        // This popup keeps its own fixed x instead of the 0.5 used by the other popups.
        move.actionWith(mLowBalanceMsgPopUp, new Vector2(0.5113928f, yPos), this.purchasePopUpAnimationSpeed);

        moveEase.actionWithAction(move, easeType);
        callFun.actionWithCallBack(moveCompletedCallBack);
        seq.actionWithActions(moveEase, callFun);

        seq.runAction();

    }
    void moveBuyMagazinePopUpTo(float yPos, CCallFunc.CallBack moveCompletedCallBack, EaseType easeType)
    {
        CMoveTo move = mBuyMagazinePopUp.GetComponent<CMoveTo>();
        CEaseExponential moveEase = mBuyMagazinePopUp.GetComponent<CEaseExponential>();
        CCallFunc callFun = mBuyMagazinePopUp.GetComponent<CCallFunc>();
        CSequence seq = mBuyMagazinePopUp.GetComponent<CSequence>();

        move.actionWith(mBuyMagazinePopUp, new Vector2(0.5f, yPos), this.purchasePopUpAnimationSpeed);

        moveEase.actionWithAction(move, easeType);
        callFun.actionWithCallBack(moveCompletedCallBack);
        seq.actionWithActions(moveEase, callFun);

        seq.runAction();

    }


	/// <summary>
	/// Tints the dimming layer white with the given alpha over the shared duration; an alpha of 0
	/// clears it.
	/// </summary>
	void fadeAlphaLayerTo(float alpha, EaseType easeType) {
		CChangeColorGUITexture alphaLayerColorAction = mAlphaLayer.GetComponent<CChangeColorGUITexture>();
		alphaLayerColorAction.actionWith(mAlphaLayer, new Color(1.0f, 1.0f, 1.0f,alpha), this.purchasePopUpAnimationSpeed);
		alphaLayerColorAction.runAction();
	}
	#endregion
	/// <summary>
	/// Saves the unlock and updates the gun's images and kill text before the purchase popup slides
	/// away.
	/// </summary>
	void unlockCurrentSelectedGun() 
	{
		enableGunAfterPurchase(mCurrentSelectedGun);
		hidePurchaseGunPopUp();
	}

    /// <summary>
    /// AllowSetting is set right after the slide starts, so Update accepts drags while the popup is
    /// still moving in. The close button becomes usable when the slide ends.
    /// </summary>
    void AccelerationSetting() 
	{
        iPopUpNo = 4;
		AddCoinBtn.setDisabled(true);

		fadeAlphaLayerTo (0.47058823529412f, EaseType.OUT);
		moveSettingPopUpTo (0.5f, new CCallFunc.CallBack(enableCloseSettingButton), EaseType.OUT);
		FixAccelerationBar();
		AllowSetting=true;
	}
	/// <summary>
	/// The coin store stops at y 0.49, and its buy buttons are enabled when it arrives.
	/// </summary>
	void BuyCoinsPopUp() 
	{
		iPopUpNo=3;
		AddCoinBtn.setDisabled(true);
		fadeAlphaLayerTo (0.47058823529412f, EaseType.OUT);
		moveBuyCoinsPopUpTo (0.49f, new CCallFunc.CallBack(enableBuyCoinsButton), EaseType.OUT);
	}

    /// <summary>
    /// Adding 5 keeps a record of what lies underneath: 0 plus 5 gives 5 after a gun purchase
    /// fails, and 2 plus 5 gives 7 over the magazine popup.
    /// </summary>
    void LowBalanceMsgPopUp()
    {
        iPopUpNo = iPopUpNo+5;
        fadeAlphaLayerTo(0.47058823529412f, EaseType.OUT);
        moveLowBalanceMsgPopUpTo(0.5f, new CCallFunc.CallBack(enableLowBalanceButton), EaseType.OUT);
        AddCoinBtn.setDisabled(true);
    }

    /// <summary>
    /// Unlike the other popups, the magazine popup slides to y 0. Its buy and close buttons are
    /// enabled when it arrives.
    /// </summary>
    void BuyMagazinePopUp()
    {
        iPopUpNo = 2;
        AddCoinBtn.setDisabled(true);
        fadeAlphaLayerTo(0.47058823529412f, EaseType.OUT);
        moveBuyMagazinePopUpTo(0.0f, new CCallFunc.CallBack(enableBuyMagazineButton), EaseType.OUT);
    }
    /// <summary>
    /// Slots 0 to 3 show the magazine counts of guns 1 to 4.
    /// </summary>
    void ReloadMagazine()
    {
        _TotalMagazine[0].text=GameDataManager._instances.GetNoOfMagazine_1().ToString();
        _TotalMagazine[1].text=GameDataManager._instances.GetNoOfMagazine_2().ToString();
        _TotalMagazine[2].text=GameDataManager._instances.GetNoOfMagazine_3().ToString();
        _TotalMagazine[3].text=GameDataManager._instances.GetNoOfMagazine_4().ToString();
    }
    	

	void FixAccelerationBar() 
	{
	
	}
	#endregion
	/// <summary>
	/// Runs the back action for the popup recorded in iPopUpNo. Code 7 closes both the low-balance
	/// popup and the magazine popup underneath it. Code 0 means no popup is open and quits the
	/// application. Any code without a case only re-enables the add-coin button below.
	/// </summary>
	void mBackKeySelected()
    {
        switch (iPopUpNo)
        {
            case 1:
                hidePurchaseGunPopUp();
                break;
            case 2:
                DisableAllButtons();
                PlayAudioSounds.Instance.playSound("Button");
                hideBuyMagazinePopUp();
                enableGunBtn();
                EnableAddNSettingBtn();
                break;
            case 3:
                DisableAllButtons();
                PlayAudioSounds.Instance.playSound("Button");
                hideBuyCoinsPopUp();
                enableGunBtn();
                EnableAddNSettingBtn();
                EnableAddMagazineBtn();
                break;
            case 4:
                AllowSetting=false;
                hideSettingGunPopUp();
                break;

            case 5:
                hideLowBalanceMsgPopUp();
                enableGunBtn();
                EnableAddNSettingBtn();
                EnableAddMagazineBtn();
                break;
            case 7:
                hideBuyMagazinePopUp();
                hideLowBalanceMsgPopUp();
                break;

            case 0:
                Debug.Log("Quit");
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
                break;
        }
            // This runs for every popup code, including the quit case.
            AddCoinBtn.setDisabled(false);
    }
}

// The host's part of the editor: the scenes "MainMenu", "GamePlay" and "Cube" and the prefabs that
// the scripts load or instantiate, each holding only the objects the scripts reference, look up or
// dispatch on. Positions are in viewport units for GUI objects and world units for the animals.
// Every other unassigned reference field gets a blank placeholder.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the builders that Engine calls by name. Host.Start calls Register before
/// Application.LoadLevel, so every scene and prefab exists before the first scene is asked for.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Read only inside the Cube scene builder, so Program's --cube values take effect if they are
	/// set before that scene loads.
	/// </summary>
	public static _WaveName CubeWave = _WaveName.sin;
	public static _Axis CubeAxis = _Axis.x;
	/// <summary>
	/// The three animal prefabs from BuildGamePlayPrefabs; each GamePlay scene hands this same
	/// array to its DucksManager.
	/// </summary>
	private static GameObject[] sAnimals;

	public static void Register() {
		BuildMenuPrefab();
		BuildGamePlayPrefabs();
		Engine.RegisterScene("MainMenu", BuildMainMenu);
		Engine.RegisterScene("GamePlay", BuildGamePlay);
		Engine.RegisterScene("Cube", () => {
			// One object at the origin with only the Cube script; its speed, axis and wave are set
			// right after AddComponent.
			Cube cube = Obj("Cube", null, 0f, 0f).AddComponent<Cube>();
			cube._fSpeed = 0.1f;
			cube._axis = CubeAxis;
			cube._Wave = CubeWave;
		});
	}

	// An object at world position (x, y) under parent.
	static GameObject Obj(string name, GameObject parent, float x, float y) {
		// The position is set before the parent, so x and y are the object's position at creation,
		// not an offset; the builders give children absolute values, such as y 1.4 to 1.6 under a
		// pop-up at 1.5.
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(GameObject parent, string name, float x, float y) where T : Component {
		return Obj(name, parent, x, y).AddComponent<T>();
	}

	static void Set(object target, string field, object value) {
		// The field is matched by name among the runtime type's public fields; with no match
		// GetField returns null and this throws, and a value of the wrong type makes SetValue
		// throw.
		target.GetType().GetField(field).SetValue(target, value);
	}

	// A button under the name the script compares, put in the script's field when one is named.
	static GUIItem Button(GameObject parent, string name, float x, float y, object owner = null, string field = null, bool plainItem = false) {
		// A plain GUIItem is not a GUIItemButton, so DisableAllButtons never reaches it and a
		// touch on it always goes to the manager. With a field name, owner must be given and the
		// field must accept the item's type.
		GameObject go = Obj(name, parent, x, y);
		GUIItem item = plainItem ? go.AddComponent<GUIItem>() : go.AddComponent<GUIItemButton>();
		if (field != null) Set(owner, field, item);
		return item;
	}

	static T[] Row<T>(GameObject parent, string name, float y, int count) where T : Component {
		T[] row = new T[count];
		// Items run left to right from x 0.2 in steps of 0.2, named from 1: Row<GUIText>(root,
		// "BestKill", 0.7f, 4) gives BestKill1 at (0.2, 0.7) through BestKill4 at (0.8, 0.7).
		for (int i = 0; i < count; i++) row[i] = Add<T>(parent, name + (i + 1), 0.2f + 0.2f * i, y);
		return row;
	}

	/// <summary>
	/// Matched exactly by Array.IndexOf, so Fill leaves null any field typed as another class, even
	/// a base class or subclass of these.
	/// </summary>
	static readonly Type[] sPlaceholderTypes = { typeof(Texture2D), typeof(Texture), typeof(Material), typeof(Shader), typeof(GameObject), typeof(GUIText), typeof(GUITexture), typeof(GUIItemButton) };

	// Blank placeholders for the reference fields left unassigned (four for an array).
	static void Fill(Component owner) {
		// GetFields without flags returns public fields only, static ones included, which is why
		// statics are skipped. A field already set, or an array already present even if empty, is
		// left as it is.
		foreach (FieldInfo f in owner.GetType().GetFields()) {
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (f.IsStatic || f.GetValue(owner) != null || Array.IndexOf(sPlaceholderTypes, t) < 0) continue;
			if (!f.FieldType.IsArray) { f.SetValue(owner, Placeholder(owner, f.Name, t)); continue; }
			Array a = Array.CreateInstance(t, 4);
			// Elements are named after the field plus their index, so a field arr gets arr0 to
			// arr3.
			for (int i = 0; i < 4; i++) a.SetValue(Placeholder(owner, f.Name + i, t), i);
			f.SetValue(owner, a);
		}
	}

	/// <summary>
	/// A Texture field also gets a 1×1 Texture2D, a Material uses the Diffuse shader, and a Shader
	/// is looked up under the field's own name.
	/// </summary>
	static object Placeholder(Component owner, string name, Type t) {
		if (t == typeof(Texture2D) || t == typeof(Texture)) return new Texture2D(1, 1) { name = name };
		if (t == typeof(Material)) return new Material(Shader.Find("Diffuse")) { name = name };
		if (t == typeof(Shader)) return Shader.Find(name);
		// A GameObject or component placeholder is a new child at the owner's position. Under a
		// prefab root at (0.5, 0.5) it passes Host's on-screen test, and GetComponentsInChildren
		// on the owner finds a GUIItemButton placeholder.
		GameObject go = Obj(name, owner.gameObject, owner.transform.position.x, owner.transform.position.y);
		return t == typeof(GameObject) ? (object)go : go.AddComponent(t);
	}

	// A pop-up root carrying the actions that move it.
	static GameObject PopUp(string name, GameObject parent, float x, float y) {
		// One component of each action, so each can be fetched with GetComponent on the root.
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<CMoveTo>();
		go.AddComponent<CEaseExponential>();
		go.AddComponent<CCallFunc>();
		go.AddComponent<CSequence>();
		return go;
	}

	static void BuildMainMenu() {
		// Unlike the camera in BuildGamePlay, this camera is not tagged MainCamera.
		new GameObject("PopUpCamera").AddComponent<Camera>();
		new GameObject("BackGround").AddComponent<Renderer>();
		new GameObject("MainMenuScene").AddComponent<MainMenuScene>();
		Obj("MainMenuScreenManager", null, 0f, 0f).AddComponent<MainMenuScreenManager>();
	}

	static void BuildMenuPrefab() {
		Engine.BuildPrefab("MainMenuItemsManager", () => {
			GameObject root = Obj("MainMenuItemsManager", null, 0.5f, 0.5f);
			MainMenuItemsManager m = root.AddComponent<MainMenuItemsManager>();
			string[] guns = { "3_1", "3_2", "4_1", "4_2" };
			for (int i = 0; i < 4; i++) {
				// For i = 0, this makes 3_1_gun_image at (0.2, 0.6) into Gun1 and
				// 3_1_gun_Magazine_Addimage at (0.2, 0.45) into AddMagazineBtn1.
				Button(root, guns[i] + "_gun_image", 0.2f + 0.2f * i, 0.6f, m, "Gun" + (i + 1));
				Button(root, guns[i] + "_gun_Magazine_Addimage", 0.2f + 0.2f * i, 0.45f, m, "AddMagazineBtn" + (i + 1));
			}
			m.mArrGunBestKills = Row<GUIText>(root, "BestKill", 0.7f, 4);
			m._TotalMagazine = Row<GUIText>(root, "Magazines", 0.4f, 4);
			m._bulletButton = Row<GUITexture>(root, "Bullet", 0.45f, 4);
			// Row makes GUITexture objects but these fields hold GameObjects, so ConvertAll maps
			// each texture to its gameObject; there are three, at x 0.2 to 0.6.
			m.mArrLockImages = Array.ConvertAll(Row<GUITexture>(root, "Lock", 0.65f, 3), t => t.gameObject);
			m.mGunImage = Array.ConvertAll(Row<GUITexture>(root, "LockedGun", 0.6f, 3), t => t.gameObject);
			// Both fields get the same GUIText, so a write through either one shows in the other.
			m.mCoins = m._TotalCoin = Add<GUIText>(root, "Coins", 0.8f, 0.9f);
			m._ShopButton = Button(root, "1_1_Coins_AddButton", 0.9f, 0.9f, m, "AddCoinBtn").gameObject;
			Button(root, "5_1_Setting_Button", 0.1f, 0.1f, m, "SettingBtn");
			// The label is the button's own, so the builds that hide it hide the button.
			m._AddsBtn = (GUIItemButton)Button(root, "5_2_RemoveAds_Button", 0.25f, 0.1f, m, "AddRemoveBtn");
			m._AdsRemoveText = m._AddsBtn.gameObject.AddComponent<GUIText>();
			m._AdsRemoveText.text = "Remove Ads";
			m._LeaderBoardButton = Button(root, "5_3_GameCenter_Button", 0.4f, 0.1f).gameObject;
			m.CustomQuit = Button(root, "Quit", 0.95f, 0.1f).gameObject;
			m.mSFXOnBtn = Button(root, "SFXButtonOn", 0.6f, 0.1f).gameObject;
			// The on and off buttons of each toggle share a spot; Host's tap tells them apart only
			// by name.
			m.mSFXOffBtn = Button(root, "SFXButtonOff", 0.6f, 0.1f).gameObject;
			m.mMusicsOnButton = Button(root, "MusicsButtonOn", 0.75f, 0.1f).gameObject;
			m.mMusicsOffButton = Button(root, "MusicsButtonOff", 0.75f, 0.1f).gameObject;
			m.mAccelarationBtn = Button(root, "AccelarationBtn", 0.3f, 0.25f, m, "_AccelarationBtn").gameObject;
			m.mJoisticBtn = Button(root, "joisticBtn", 0.45f, 0.25f, m, "_JoisticBtn").gameObject;
			m._AccelartionImg = Add<GUITexture>(root, "AccelarationImg", 0.3f, 0.2f);
			m._JoisticImg = Add<GUITexture>(root, "JoisticImg", 0.45f, 0.2f);
			m.mAlphaLayer = Add<GUITexture>(root, "AlphaLayer", 0.5f, 0.5f);
			// Starts as fully transparent white; the colour action fades from whatever colour the
			// texture has when the action starts.
			m.mAlphaLayer.color = new Color(1f, 1f, 1f, 0f);
			m.mAlphaLayer.gameObject.AddComponent<CChangeColorGUITexture>();

			// Every pop-up root and its items start above y 1, outside the 0 to 1 range of
			// Host.IsOnScreen, so tap and show ignore them until they are moved down.
			GameObject gun = m.mPurchasePopUp = PopUp("PurchasePopUp", root, 0.5f, 1.5f);
			m._GunName = Add<GUIText>(gun, "GunName", 0.5f, 1.6f);
			m._GunUnLockPrice = Add<GUIText>(gun, "GunPrice", 0.5f, 1.5f);
			Button(gun, "BuyButton", 0.4f, 1.4f, m, "mBuyBtton");
			Button(gun, "CancelButton", 0.6f, 1.4f, m, "mCancelButton");

			// Shown at y 0, so its items sit half a screen above it.
			GameObject magazines = m.mBuyMagazinePopUp = PopUp("BuyMagazinePopUp", root, 0.5f, 2.0f);
			// The first magazine slot is a plain item with no field, while slots 2 to 4 below go
			// into MagazineBuy2 to MagazineBuy4.
			Button(magazines, "BuyMagazineBtn1", 0.2f, 2.4f, plainItem: true);
			for (int i = 2; i <= 4; i++) Button(magazines, "BuyMagazineBtn" + i, 0.2f * i, 2.4f, m, "MagazineBuy" + i);
			Button(magazines, "CloseBuyMagazinePupUp", 0.9f, 2.8f, m, "MagazineCloseBtn");
			m._TotalMagazineForSelectedGunDisply = Add<GUIText>(magazines, "SelectedGunMagazines", 0.5f, 2.6f);

			GameObject coins = m.mBuyCoinsPopUp = PopUp("BuyCoinsPopUp", root, 0.5f, 1.55f);
			// Trace: i = 1 to 3 make buttons stored in CoinsBuyBtn1 to CoinsBuyBtn3; i = 4 gets no
			// field and is a plain item.
			for (int i = 1; i <= 4; i++) Button(coins, "BuyCoinBtn" + i, 0.2f * i, 1.55f, m, i < 4 ? "CoinsBuyBtn" + i : null, i == 4);
			Button(coins, "CloseBuyCoinPupUp", 0.9f, 1.85f, plainItem: true);

			GameObject low = m.mLowBalanceMsgPopUp = PopUp("LowBalancePopUp", root, 0.5113928f, 1.5f);
			m.NormalText = Add<GUIText>(low, "NormalText", 0.5f, 1.6f).gameObject;
			m.CustomText = Add<GUIText>(low, "CustomText", 0.5f, 1.6f).gameObject;
			Button(low, "Yes", 0.4f, 1.4f, m, "LowBalanceMsgYesBtn");
			Button(low, "No", 0.6f, 1.4f, m, "LowBalanceMsgNoBtn");
			Button(low, "Back", 0.5f, 1.4f, m, "LowBalanceMsgBackBtn");

			// The slider's band is 0.2 to 0.3 of the screen's height once the pop-up is shown.
			GameObject settings = m.mSettingPopUp = PopUp("SettingPopUp", root, 0.5f, 1.5f);
			m.SettingScale = Add<GUITexture>(settings, "SettingScale", 0.4f, 1.25f);
			m._LeftLimitImg = Add<GUITexture>(settings, "LeftLimit", 0.3f, 1.25f);
			m._RightLimitImg = Add<GUITexture>(settings, "RightLimit", 0.8f, 1.25f);
			Button(settings, "CloseSettingPopUp", 0.9f, 1.9f, m, "mColseSettingBtton");
			// Opening the settings disables every button but Close, so these are plain items.
			m._OptOutOn = Button(settings, "OptOutOn", 0.3f, 1.4f, plainItem: true).gameObject;
			m._OptOutoff = Button(settings, "OptOutOff", 0.3f, 1.4f, plainItem: true).gameObject;
			m.Privacypolicy = Button(settings, "PrivacyPolicy", 0.6f, 1.4f, plainItem: true).gameObject;
			m.Info = Add<GUIText>(settings, "Info", 0.5f, 1.35f).gameObject;
			m.Optouttext = Add<GUIText>(settings, "OptOutText", 0.3f, 1.35f).gameObject;
			// Runs last, so it fills only what the lines above left null.
			Fill(m);
			return root;
		});
	}

	static void BuildGamePlay() {
		GameObject cam = Obj("Main Camera", null, 0f, 0f);
		// Moved back to z -10 after Obj placed it at z 0. It is tagged because
		// AccelerometerPanning and Host.Show reach it through Camera.main.
		cam.transform.position = new Vector3(0f, 0f, -10f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		GamePlayScene scene = new GameObject("GamePlayScene").AddComponent<GamePlayScene>();
		scene.GameOverLimit = 5;
		// AlphaLayerHandler gets its GUITexture and CChangeColorGUITexture by GetComponent, so all
		// three share one object; the layer starts black with alpha 0.
		scene.mPopUpAlphaLayer = Add<AlphaLayerHandler>(null, "AlphaLayer", 0.5f, 0.5f);
		scene.mPopUpAlphaLayer.gameObject.AddComponent<GUITexture>().color = new Color(0f, 0f, 0f, 0f);
		scene.mPopUpAlphaLayer.gameObject.AddComponent<CChangeColorGUITexture>();
		scene.mAccelerometerHandler = new GameObject("AccelerometerPanning").AddComponent<AccelerometerPanning>();
		// AccelerometerPanning clamps the camera's x to this distance either side, here -5 to 5.
		scene.mAccelerometerHandler.mMovementAllowedInDirectionX = 5f;
		scene.mWeaponsManager = new GameObject("WeaponsManager").AddComponent<WeaponsManager>();
		new GameObject("OnScreenObjectTracker").AddComponent<OnScreenObjectTracker>();
		scene.mDucksManager = new GameObject("DucksManager").AddComponent<DucksManager>();
		// Assigned before Fill, which then leaves the array alone and fills only the manager's
		// other null fields.
		scene.mDucksManager.mNormalDuckPrefabArry = sAnimals;
		Fill(scene.mDucksManager);
		new GameObject("HudLayerScreenManager").AddComponent<HudLayerScreenManager>();
		new GameObject("PopUpScreenManager").AddComponent<PopUpScreenManager>();
	}

	/// <summary>
	/// Each prefab is named after its items manager type and rooted at the viewport centre. build
	/// assigns fields, Fill then covers the rest, and the int that build returns is ignored.
	/// </summary>
	static GameObject Prefab<T>(Func<GameObject, T, int> build) where T : GUIItemsManager {
		return Engine.BuildPrefab(typeof(T).Name, () => {
			GameObject root = Obj(typeof(T).Name, null, 0.5f, 0.5f);
			T m = root.AddComponent<T>();
			build(root, m);
			Fill(m);
			return root;
		});
	}

	static void BuildGamePlayPrefabs() {
		Prefab<HudLayerItemsManager>((root, m) => {
			m.mCoinRemainingText = Add<GUIText>(root, "Coins", 0.1f, 0.95f);
			m.mDucksKilledText = Add<GUIText>(root, "Kills", 0.3f, 0.95f);
			m.mMagazineRemainingText = Add<GUIText>(root, "Magazines", 0.5f, 0.95f);
			m.mLifeRemainingText = Add<GUIText>(root, "Lives", 0.7f, 0.95f);
			Button(root, "PauseButton", 0.95f, 0.95f);
			m.mAddCoinBtn = Button(root, "AddCoinButton", 0.15f, 0.9f).gameObject;
			Button(root, "AddMagazineButton", 0.55f, 0.9f);
			return 0;
		});
		Prefab<GamePausedItemsManager>((root, m) => {
			Button(root, "ResumeButton", 0.5f, 0.6f);
			Button(root, "RestartButton", 0.5f, 0.5f);
			Button(root, "MenuButton", 0.5f, 0.4f);
			return 0;
		});
		Prefab<GameOverItemsManager>((root, m) => {
			m.mDucksKilledText = Add<GUIText>(root, "Kills", 0.5f, 0.7f);
			m.mBestKillText = Add<GUIText>(root, "BestKill", 0.5f, 0.6f);
			Button(root, "MenuButton", 0.4f, 0.4f);
			Button(root, "RestartButton", 0.6f, 0.4f);
			return 0;
		});
		Prefab<GameReviveGUIScript>((root, m) => {
			Button(root, "YesBtn", 0.4f, 0.4f, m, "_ReviveYesBtn");
			Button(root, "NoBtn", 0.6f, 0.4f, m, "_ReviveNoBtn");
			Button(root, "VideoAd", 0.5f, 0.3f, m, "VideoAdBtn");
			m._LowBalanceMsgBg = Add<GUITexture>(root, "LowBalancePanel", 0.5f, 0.2f);
			// These buttons are children of the panel, which is itself under the root, so
			// GetComponentsInChildren and GUIItem's walk up the parents still reach them.
			GameObject panel = m._LowBalanceMsgBg.gameObject;
			Button(panel, "LowBalanceYesBtn", 0.4f, 0.2f, m, "_LowBalanceYesBtn");
			Button(panel, "LowBalanceNoBtn", 0.6f, 0.2f, m, "_LowBalanceNoBtn");
			Button(panel, "LowBalanceBackBtn", 0.5f, 0.2f, m, "_LowBalanceBackBtn");
			m._TimerText = Add<GUIText>(root, "Timer", 0.5f, 0.7f);
			m._ReviveAmount = Add<GUIText>(root, "ReviveAmount", 0.5f, 0.6f);
			return 0;
		});
		Prefab<BuyMagazineGUIItemManagerScript>((root, m) => {
			for (int i = 1; i <= 4; i++) Button(root, "BuyMagazineBtn" + i, 0.2f * i, 0.5f, m, "_Buy" + i);
			m._BalanceLowMsgBG = Add<GUITexture>(root, "LowBalancePanel", 0.5f, 0.3f);
			GameObject panel = m._BalanceLowMsgBG.gameObject;
			Button(panel, "YesBtn", 0.4f, 0.3f, m, "_YesBtn");
			Button(panel, "NoBtn", 0.6f, 0.3f, m, "_NoBtn");
			Button(panel, "BackBtn", 0.5f, 0.3f, m, "_BackBtn");
			Button(panel, "LowBalancePopUpClose", 0.9f, 0.4f, m, "_LowBlanceCloseBtn");
			Button(root, "MagazinePopUPClose", 0.9f, 0.8f);
			m._TotalMagazineInSelectedGun = Add<GUIText>(root, "SelectedGunMagazines", 0.5f, 0.7f);
			return 0;
		});
		Prefab<BuyCoinPupUp>((root, m) => {
			for (int i = 1; i <= 4; i++) Button(root, "BuyCoinBtn" + i, 0.2f * i, 0.5f);
			Button(root, "CloseBuyCoinPupUp", 0.9f, 0.8f);
			m.AdsRemoveText = Add<GUIText>(root, "RemoveAdsText", 0.5f, 0.3f);
			return 0;
		});
		// An animal: the pooled root, then the walking body with its three rows, collider and
		// animation; the body's fourth child holds the skin the script recolours.
		sAnimals = new GameObject[3];
		for (int a = 0; a < 3; a++) {
			// The three prefabs are built alike and differ only in their registered names, Deer1
			// to Deer3; the lambda does not read a.
			sAnimals[a] = Engine.BuildPrefab("Deer" + (a + 1), () => {
				GameObject root = Obj("Deer", null, 0f, 0f);
				GameObject body = Obj("DeerBody", root, 0f, 0f);
				NormalDuck duck = body.AddComponent<NormalDuck>();
				body.AddComponent<Animation>();
				body.AddComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 1f);
				foreach (string part in new[] { "Head", "Body", "Legs" }) Obj(part, body, 0f, 0f);
				// Added after the three rows, so Skin is the body's fourth child.
				duck.mDuckRenderer = Add<SkinnedMeshRenderer>(body, "Skin", 0f, 0f);
				duck.mDuckRenderer.material = new Material(Shader.Find("Diffuse"));
				duck.mYxies = new[] { -3f, -1f, 1f };
				duck.mDuckCreateBoundXaxis = 14f;
				// Runs last, so the placeholder children it adds, such as mLifeBar, come after
				// Skin and leave it fourth; DuckBaseClass sets mLifeBar active and inactive, so
				// that field needs an object.
				Fill(duck);
				return root;
			});
		}
	}
}

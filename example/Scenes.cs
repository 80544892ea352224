/*
 * Builds each scene as a tree of named objects and components, with the field values the game's
 * scripts expect. Register maps each scene name to a builder, and level0 to level3 share Level.
 * Builders call Add with slash paths; Add makes any missing parent as a bare object and records
 * each new root for Find. Find searches those roots newest first and skips destroyed ones. Common
 * gives the home, level and score scenes their quit popup, transition and screen analytics.
 */
using System;
using System.Collections.Generic;
using EVP;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes the game's scripts look up, with the values an editor would give them: the part of
/// the engine's scene files that the scripts need.
/// </summary>
public static class Scenes
{
	public const string first = "boot";
	static List<GameObject> roots = new List<GameObject>();

	public static void Register()
	{
		Application.RegisterScene(first, Boot);
		Application.RegisterScene("home", Home);
		for (int i = 0; i < 4; i++)
			Application.RegisterScene("level" + i, Level);
		Application.RegisterScene("score", Score);
	}

	/// <summary>The object at path "root/child/...", inactive ones too, or null.</summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/', 2);
		GameObject root = roots.FindLast(r => r && r.name == parts[0]);
		// For "PurchasePopup/popup/btnClose" the root is PurchasePopup and "popup/btnClose" is
		// looked up below it by name alone, so inactive children are found too.
		Transform t = root && parts.Length > 1 ? root.transform.Find(parts[1]) : null;
		return parts.Length > 1 ? (t ? t.gameObject : null) : root;
	}

	/// <summary>Adds the object at path with those components, and any missing parent.</summary>
	static GameObject Add(string path, params Type[] components)
	{
		int slash = path.LastIndexOf('/');
		// Find comes first so that paths with a shared prefix share one parent; only a missing
		// parent is made, recursively, with nothing but its Transform.
		GameObject parent = slash < 0 ? null : Find(path.Substring(0, slash)) ?? Add(path.Substring(0, slash));
		GameObject go = new GameObject(path.Substring(slash + 1), components);
		if (parent)
			go.transform.parent = parent.transform;
		else
			roots.Add(go);
		return go;
	}

	/// <summary>
	/// T is added after the listed components and returned, so the caller can set its fields at
	/// once.
	/// </summary>
	static T Add<T>(string path, params Type[] components) where T : Component { return Add(path, components).AddComponent<T>(); }

	static void Buttons(params string[] paths)
	{
		foreach (string path in paths)
			Add(path, typeof(Image), typeof(Button));
	}

	static void Boot()
	{
		GameObject game = Add("Game", typeof(Initializer), typeof(Localisation), typeof(NotificationManager), typeof(SoundManager), typeof(ElvevoAdsMediator), typeof(InAppPurchase));
		game.GetComponent<SoundManager>().musics = new[] { new AudioClip { name = "music" } };
		Add<GAProxy>("GoogleAnalytics", typeof(GoogleAnalyticsV3));
	}

	static void Home()
	{
		Add("HomePanel", typeof(HomePanel));
		Add("HomePanel/title", typeof(LocalizedText)).GetComponent<LocalizedText>().localizedKey = "notifTitle";
		Add("MoreAppsButton", typeof(Image), typeof(Button), typeof(MoreAppsButton));
		Add("MoreAppsButton/picto", typeof(Image));
		Common("home");
	}

	static void Level()
	{
		// When a builder runs from Engine.LoadScene, building holds Awake back until it returns,
		// so fields set right after Add are in place when Awake runs.
		GameManager manager = Add<GameManager>("GameManager");
		manager.nutsSound = new AudioClip { name = "nut" };
		manager.starSound = new AudioClip { name = "star" };
		Add("HUDPanel", typeof(HUDPanel));
		Add("HUDPanel/timeField", typeof(Text));
		Add("HUDPanel/nutsField", typeof(Text));
		Add("HUDPanel/btnReset", typeof(Image), typeof(ButtonAction));
		// The tag and Collider come from this root, which Program finds by the name Truck when it
		// sends hit or leave.
		Add("Truck", typeof(Rigidbody), typeof(Collider), typeof(VehicleController), typeof(VehicleStandardInput), typeof(TruckMaterialSwitcher)).tag = "Player";
		Add("Truck/fire");
		Add("Truck/truck").transform.localPosition = new Vector3(0, 1, 0);
		for (int i = 0; i < 3; i++)
		{
			// Nuts go at z 10, 15 and 20; stars go at x 0, 10 and 20, all at z 40.
			Add("Ecrou" + i, typeof(Collider), typeof(Ecrou)).transform.position = new Vector3(0, 0, 10 + 5 * i);
			Add("Star" + i, typeof(Collider), typeof(Star), typeof(Rotator)).transform.position = new Vector3(10 * i, 0, 40);
			Add("Star" + i + "/star");
		}
		Add("Jerrycan", typeof(Collider), typeof(Jerrycan)).transform.position = new Vector3(-10, 0, 30);
		AudioSource mineSound = Add<AudioSource>("Mine", typeof(Collider), typeof(Mine));
		mineSound.clip = new AudioClip { name = "explosion" };
		mineSound.transform.position = new Vector3(5, 0, 60);
		Add("Mine/explosion");
		Add("Mine/mine");
		Add("Mine/light");
		LookAtTruckBox box = Add<LookAtTruckBox>("LookAtTruckBox", typeof(Collider), typeof(MeshRenderer));
		box.transform.position = new Vector3(20, 0, 80);
		box.cam = Add<Camera>("LookAtTruckBox/camera");
		// The camera is a child, so its position is the box's plus this offset: (20, 5, 80).
		box.cam.transform.localPosition = new Vector3(0, 5, 0);
		Add("Platform", typeof(Rigidbody), typeof(PhysicRotator));
		Add("TouchControlPanel", typeof(TouchControlPanel));
		foreach (string button in new[] { "btnLeft", "btnRight", "btnAccelerate", "btnBrake" })
			Add("TouchControlPanel/" + button, typeof(Image), typeof(ButtonAction));
		Add("TimeCompletePopup", typeof(TimeCompletePopup));
		Add("TimeCompletePopup/popup/countField", typeof(Text));
		Add("TimeCompletePopup/popup/infinite", typeof(Image));
		Buttons("TimeCompletePopup/popup/BtnYes", "TimeCompletePopup/popup/BtnNo");
		Add("PurchasePopup", typeof(PurchasePopup));
		foreach (string pack in new[] { "btnPack1", "btnPack2", "btnPack3", "btnPackInfinite" })
		{
			Buttons("PurchasePopup/popup/" + pack);
			Add("PurchasePopup/popup/" + pack + "/price/priceField", typeof(Text));
		}
		Buttons("PurchasePopup/popup/btnClose", "PurchasePopup/popup/ButtonRestore");
		Add("PurchasePopup/popup/LockLoading", typeof(Image));
		// The screen name is the level's own, level0 to level3, since Engine.LoadScene sets
		// loadedLevelName before calling the builder.
		Common(Application.loadedLevelName);
		// This must follow Common, which creates QuitPopup; before that, Find gives null.
		QuitPopup quit = Find("QuitPopup").GetComponent<QuitPopup>();
		quit.quitOnConfirm = false;
		quit.targetScene = "home";
	}

	static void Score()
	{
		Add("ScorePanel", typeof(ScorePanel));
		for (int i = 0; i < 3; i++)
			Add("ScorePanel/Star" + i, typeof(Image), typeof(CanvasGroup));
		Buttons("ScorePanel/btnReplay", "ScorePanel/btnHome");
		Add("ScorePanel/collectedField", typeof(Text));
		Add("ScorePanel/totalField", typeof(Text));
		Add("NewLevelUnlockedPopup", typeof(NewLevelUnlockedPopup));
		Buttons("NewLevelUnlockedPopup/popup/btnPlay");
		UnlockedLevelThumb thumb = Add<UnlockedLevelThumb>("NewLevelUnlockedPopup/popup/UnlockedLevelThumb", typeof(Image));
		thumb.levelThumbs = new[] { new Sprite { name = "level1" }, new Sprite { name = "level2" }, new Sprite { name = "level3" } };
		AdmobDisplayer admob = Add<AdmobDisplayer>("admob");
		admob.androidID = "ca-app-pub-0000000000000000/0000000000";
		admob.keywords = new[] { "game", "truck" };
		admob.autoDisplay = false;
		admob.visibleWhenLoading = new[] { Add("admobLoading", typeof(Image)) };
		Common("score");
	}

	/// <summary>What every scene but the boot has: the back-key popup, the transition and the screen's analytics.</summary>
	static void Common(string screenName)
	{
		Add("QuitPopup", typeof(QuitPopup));
		Buttons("QuitPopup/popup/btnYes", "QuitPopup/popup/btnNo");
		Animator animator = Add<Animator>("TransitionPanel", typeof(Image), typeof(TransitionPanel));
		// With the stub Animator, playing Transition sends OnCanLoadLevel 0.5 s later unless
		// another clip was played on it meanwhile; TransitionOut sends nothing.
		animator.clips = new[] {
			new AnimationClip { name = "Transition", length = 0.5f, eventFunction = "OnCanLoadLevel" },
			new AnimationClip { name = "TransitionOut", length = 0.5f }
		};
		Add<GAScreen>("GAScreen").screenName = screenName;
	}
}

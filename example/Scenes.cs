/*
 * Builds the main menu and gameplay scenes in memory for the example program and the tests,
 * setting each component's fields as scene data would and adding no game logic. Add makes every
 * object inactive, adds the component, runs the setup callback and only then activates it, so
 * Awake and OnEnable see fields that are already set. Content builds toggle lists for the menu.
 * MainMenu and Gameplay return holder classes whose fields give callers handles to what was built,
 * and in Gameplay the order of the Add calls decides which object wakes first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles to the main menu's top components, for the example and the tests to drive.
/// </summary>
public class MainMenuScene
{
	public SelectionMenu Menu;
	public MainMenuHelp Help;
	public GuestController Guest;
}

/// <summary>
/// Handles to the gameplay objects; Coin and NearMiss are the objects themselves, so a host can
/// send them trigger messages and compare positions.
/// </summary>
public class GameplayScene
{
	public FishSimulator Fish;
	public UIControl UI;
	public GameObject Coin;
	public GameObject NearMiss;
}

/// <summary>
/// Builds each scene's objects as its scene file would: scene data only, no game logic.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// As a scene file does, the fields are set before the object wakes and is enabled.
	/// </summary>
	public static T Add<T> (string name, System.Action<T> setup = null) where T : Component, new ()
	{
		// Starting inactive makes AddComponent hold back Awake and OnEnable; SetActive(true) then
		// wakes every component at once, after setup has set the fields. Objects made with Add
		// inside setup are separate root objects and are already awake before this one wakes.
		var go = new GameObject (name);
		go.SetActive (false);
		var component = go.AddComponent<T> ();
		setup?.Invoke (component);
		go.SetActive (true);
		return component;
	}

	/// <summary>
	/// Stays inactive, so any component added to it later waits to wake until something activates
	/// it.
	/// </summary>
	public static GameObject Hidden (string name)
	{
		var go = new GameObject (name);
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// A scroll list of toggles; with a prefix, each is an item that LockController sells.
	/// </summary>
	private static GameObject Content (string name, string prefix, params int[] prices)
	{
		var content = new GameObject (name);
		for (int i = 0; i < prices.Length; i++) {
			// The lambda reads the shared loop variable i, which gives the right value only
			// because Add runs setup at once: Content("Train", "Train", 0, 500, 1000) gives Train0
			// to Train2, priced 0, 500 and 1000, with ids 0 to 2.
			var item = Add<Toggle> (name + i, t => {
				if (prefix != null) {
					var lockItem = t.gameObject.AddComponent<LockController> ();
					lockItem.price = prices [i];
					lockItem.priceText = Add<Text> ("Price");
					lockItem.lockImage = new GameObject ("Lock");
					lockItem.prefix = prefix;
					lockItem.id = i;
				}
			});
			// Parenting means that ending the content object ends every item with it.
			item.transform.parent = content.transform;
		}
		return content;
	}

	public static MainMenuScene MainMenu ()
	{
		var scene = new MainMenuScene ();
		scene.Menu = Add<SelectionMenu> ("SelectionMenu", m => {
			m.totalCoins = Add<Text> ("TotalCoins");
			m.totalCoinsVehicleSelection = Add<Text> ("TotalCoinsVehicle");
			m.totalCoinsEnvSelection = Add<Text> ("TotalCoinsEnv");
			m.BusPurchaseText = new GameObject ("BusPurchaseText");
			m.EnvPurchaseText = new GameObject ("EnvPurchaseText");
			m.PurchaseDialogue = new GameObject ("PurchaseDialogue");
			m.InsufficentDialogue = new GameObject ("InsufficentDialogue");
			m.yesTrainBtn = new GameObject ("YesTrain");
			m.yesEnvBtn = new GameObject ("YesEnv");
			m.oKTrainBtn = new GameObject ("OkTrain");
			m.oKEnvBtn = new GameObject ("OkEnv");
			m.TrainContent = Content ("Train", "Train", 0, 500, 1000);
			m.EnvContent = Content ("Env", "Env", 0, 300, 600);
			m.OptionContent = Content ("Option", null, 0, 0, 0);
			m.snowEffect = Add<Toggle> ("Snow").gameObject;
			m.LoadingScript = Add<LoadingSpin> ("LoadingSpin", l => {
				l.LoadingBg = new GameObject ("LoadingBg");
				l.LoadingRawData = new[] { new GameObject ("Logo") };
			});
			m.gamePlayColor = Add<ColorManager> ("ColorManager", c => {
				c.BGs = new[] { Add<Image> ("Bg") };
				c.BGsTrans = new[] { Add<Image> ("BgTrans") };
				c.cOne = new Color (0.1f, 0.5f, 0.9f, 1f);
			});
			m.MainMenu = new GameObject ("MainMenu");
			m.VehicleSelection = new GameObject ("VehicleSelection");
			m.EnvSelection = new GameObject ("EnvSelection");
		});
		scene.Help = Add<MainMenuHelp> ("MainMenuHelp", h => {
			h.trainSelectionHelp = new GameObject ("TrainSelectionHelp");
			h.EnvirmentHelp = new GameObject ("EnvirmentHelp");
		});
		scene.Guest = Add<GuestController> ("Guest", g => {
			g.InputText = Add<Text> ("Input");
			g.HelloNameText = Add<Text> ("HelloName");
			g.NameField = Hidden ("NameField");
			g.barController = Add<DropBarController> ("DropBar").gameObject;
		});
		return scene;
	}

	public static GameplayScene Gameplay ()
	{
		var scene = new GameplayScene ();
		// Added first, so UIControl.Static is already set when the fish, coin and near-miss wake.
		scene.UI = Add<UIControl> ("UIControl", u => {
			u.ScoreText = Add<Text> ("Score");
			u.CoinsText = Add<Text> ("Coins");
		});
		scene.Fish = Add<FishSimulator> ("Fish", f => {
			f.gameObject.tag = "Player";
			f.gameObject.AddComponent<Rigidbody> ();
			f.gameObject.AddComponent<Collider> ();
			f.AnimationController = f.gameObject.AddComponent<Animator> ();
			f.MouthJoint = new GameObject ("MouthJoint");
			f.MouthJoint.transform.parent = f.transform;
			f.ManualAttackButton = new GameObject ("AttackButton");
		});
		scene.Coin = Add<CoinScore> ("Coin", c => {
			c.gameObject.AddComponent<Collider> ();
			// With the example's half lengths, the coin covers X 4.5 to 5.5 and the near-miss, at
			// 11, covers X 2 to 20.
			c.transform.position = new Vector3 (5f, 0f, 0f);
		}).gameObject;
		scene.NearMiss = Add<CloseCall> ("NearMiss", c => {
			c.gameObject.AddComponent<Collider> ();
			c.transform.position = new Vector3 (11f, 0f, 0f);
		}).gameObject;
		return scene;
	}
}

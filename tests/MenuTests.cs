/*
 * Tests the main menu's vehicle, scenery and option choices, purchases, panel navigation, timed
 * scene loading, first-launch help, guest name, colours, fonts and level selection, all through
 * PlayerPrefs. Each test seeds PlayerPrefs before building a scene with Scenes, because the
 * SceneTest constructor resets the engine and clears every saved key. It then calls the menu's
 * handlers directly. It checks both the saved keys and which UI objects are active, and uses
 * Frames to move time forward in steps of a tenth of a second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Reads the isOn flag of the Toggle on each direct child in child order, so entry i of the
	/// array describes child i of the container.
	/// </summary>
	private static bool[] Toggles (GameObject content)
	{
		return Enumerable.Range (0, content.transform.childCount).Select (i => content.transform.GetChild (i).GetComponent<Toggle> ().isOn).ToArray ();
	}

	/// <summary>
	/// Returns the LockController on the child at the given index, which must be below the
	/// container's childCount.
	/// </summary>
	private static LockController Item (GameObject content, int index)
	{
		return content.transform.GetChild (index).GetComponent<LockController> ();
	}

	[Fact]
	public void VehicleTogglesFollowTheSavedChoiceAndAnUnlockedPickIsSaved ()
	{
		// Choice 2 of three vehicles is saved before the menu is built, so only the third toggle
		// should start on.
		PlayerPrefs.SetInt ("SelectedTrainNum", 2);
		var menu = Scenes.MainMenu ().Menu;
		Assert.Equal (new[] { false, false, true }, Toggles (menu.TrainContent));
		// Vehicle 0 is owned from the start, so picking it saves the choice without opening the
		// purchase dialogue.
		menu.TrainSelect (0);
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedTrainNum"));
		Assert.False (menu.PurchaseDialogue.activeSelf);
	}

	[Fact]
	public void SnowIsUsableOnlyForScenery2AndLeavingItResetsTheOption ()
	{
		// Scenery 2 is marked as owned so it can be selected, and option 1 is saved so that its
		// reset to 0 can be seen.
		PlayerPrefs.SetInt ("Env2", 1);
		PlayerPrefs.SetInt ("SelectedEnvNum", 2);
		PlayerPrefs.SetInt ("SelectedOptionNum", 1);
		var menu = Scenes.MainMenu ().Menu;
		var snow = menu.snowEffect.GetComponent<Toggle> ();
		Assert.True (snow.interactable);
		// Leaving scenery 2 disables the snow toggle and puts the option back to 0, so only the
		// first option toggle stays on.
		menu.EnvoirmentSelect (0);
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedEnvNum"));
		Assert.False (snow.interactable);
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedOptionNum"));
		Assert.Equal (new[] { true, false, false }, Toggles (menu.OptionContent));
		menu.EnvoirmentSelect (2);
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedEnvNum"));
		Assert.True (snow.interactable);
	}

	[Fact]
	public void AnOptionPickIsSavedAndRebuildsTheToggles ()
	{
		var menu = Scenes.MainMenu ().Menu;
		menu.OptionSelect (2);
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedOptionNum"));
		// The toggles are checked only after a disable and enable cycle, which shows they are
		// rebuilt from the saved option number.
		menu.gameObject.SetActive (false);
		menu.gameObject.SetActive (true);
		Assert.Equal (new[] { false, false, true }, Toggles (menu.OptionContent));
	}

	[Fact]
	public void BuyingALockedVehicleDeductsItsPriceAndUnlocksIt ()
	{
		// With 700 coins and a price of 500, 200 coins remain, and that value is both saved and
		// shown in totalCoins.
		PlayerPrefs.SetInt ("TrainTotalCoins", 700);
		var menu = Scenes.MainMenu ().Menu;
		var item = Item (menu.TrainContent, 1);
		Assert.True (item.lockImage.activeSelf);
		Assert.Equal ("500", item.priceText.text);
		menu.TrainSelect (1);
		Assert.True (menu.PurchaseDialogue.activeSelf);
		Assert.True (menu.yesTrainBtn.activeSelf);
		menu.YESTrain ();
		Assert.Equal (200, PlayerPrefs.GetInt ("TrainTotalCoins"));
		Assert.Equal ("200", menu.totalCoins.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("Train1"));
		Assert.False (item.lockImage.activeSelf);
		Assert.False (menu.PurchaseDialogue.activeSelf);
	}

	[Fact]
	public void SceneryIsBoughtOnlyWhenThePurchaseIsConfirmed ()
	{
		// The balance assertions imply that scenery 1 costs 300, since 400 minus 300 leaves 100.
		PlayerPrefs.SetInt ("TrainTotalCoins", 400);
		var menu = Scenes.MainMenu ().Menu;
		menu.EnvoirmentSelect (1);
		Assert.True (menu.yesEnvBtn.activeSelf);
		// Declining closes the dialogue and leaves Env1 unsaved, so the purchase happens only
		// through YESEnv.
		menu.NO ();
		Assert.False (menu.PurchaseDialogue.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Env1"));
		menu.EnvoirmentSelect (1);
		menu.YESEnv ();
		Assert.Equal (100, PlayerPrefs.GetInt ("TrainTotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Env1"));
		Assert.False (Item (menu.EnvContent, 1).isLock);
	}

	[Fact]
	public void TooFewCoinsOpensTheInsufficientDialogueAndSavesNothing ()
	{
		// 100 coins is below both the 300 scenery price and the 500 vehicle price, so each pick
		// opens the insufficient dialogue with its own OK button.
		PlayerPrefs.SetInt ("TrainTotalCoins", 100);
		var menu = Scenes.MainMenu ().Menu;
		menu.EnvoirmentSelect (1);
		Assert.True (menu.InsufficentDialogue.activeSelf);
		Assert.True (menu.oKEnvBtn.activeSelf);
		Assert.False (menu.PurchaseDialogue.activeSelf);
		menu.OKEnv ();
		Assert.False (menu.InsufficentDialogue.activeSelf);
		menu.TrainSelect (1);
		Assert.True (menu.oKTrainBtn.activeSelf);
		menu.OKTrain ();
		Assert.False (menu.InsufficentDialogue.activeSelf);
		Assert.Equal (100, PlayerPrefs.GetInt ("TrainTotalCoins"));
		// The ownership and selection keys for both item kinds must all still read 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("Env1") + PlayerPrefs.GetInt ("Train1") + PlayerPrefs.GetInt ("SelectedEnvNum") + PlayerPrefs.GetInt ("SelectedTrainNum"));
	}

	[Fact]
	public void FreeItemsAreOwnedAndAPurchaseNeverLeavesTheBalanceBelowZero ()
	{
		PlayerPrefs.SetInt ("TrainTotalCoins", 100);
		var menu = Scenes.MainMenu ().Menu;
		// Building the menu alone saves vehicle 0 as owned.
		Assert.Equal (1, PlayerPrefs.GetInt ("Train0"));
		Assert.False (Item (menu.TrainContent, 0).isLock);
		// Purchased is called on vehicle 2 directly, bypassing the menu's coin check, and the
		// balance ends at 0 rather than going negative.
		Item (menu.TrainContent, 2).Purchased ();
		Assert.Equal (0, PlayerPrefs.GetInt ("TrainTotalCoins"));
	}

	[Fact]
	public void NavigationShowsTheRightPanelAndOpensTheStorePage ()
	{
		var menu = Scenes.MainMenu ().Menu;
		// The main, vehicle and scenery panel flags are read together, so each step checks that
		// exactly one panel is shown.
		Func<(bool, bool, bool)> panels = () => (menu.MainMenu.activeSelf, menu.VehicleSelection.activeSelf, menu.EnvSelection.activeSelf);
		var output = new StringWriter ();
		var console = Console.Out;
		// Ad set-up and page opening are seen only as console lines, so output is captured here.
		// The finally block restores the previous writer even if an assertion fails.
		Console.SetOut (output);
		try {
			menu.NextClickVSelect ();
			Assert.Equal ((false, true, false), panels ());
			menu.NextClickESelect ();
			Assert.Equal ((false, false, true), panels ());
			menu.BackClickETV ();
			Assert.Equal ((false, true, false), panels ());
			menu.BackClickVTM ();
			Assert.Equal ((true, false, false), panels ());
			menu.MoreAppsClicked ();
		} finally {
			Console.SetOut (console);
		}
		Assert.Contains ("AdInitializer", output.ToString ());
		Assert.Contains ("OpenURL https://", output.ToString ());
	}

	[Fact]
	public void PlayLoadsGameplayAfterOneSecondEvenFromTimeScaleZero ()
	{
		string loaded = null;
		// Scene loads are recorded by name instead of being carried out.
		Engine.BuildScene = name => loaded = name;
		var menu = Scenes.MainMenu ().Menu;
		// One frame lets start-up run, and the loading background must still be hidden afterwards.
		Frames (1);
		Assert.False (menu.LoadingScript.LoadingBg.activeSelf);
		// A time scale of 0 shows that the one-second delay does not depend on it. After 9 frames
		// of 0.1 s (0.9 s) nothing has loaded, and after 11 frames (1.1 s) Gameplay has loaded.
		Time.timeScale = 0f;
		menu.Play ();
		Assert.True (menu.LoadingScript.LoadingBg.activeSelf);
		Frames (9);
		Assert.Null (loaded);
		Frames (2);
		Assert.Equal ("Gameplay", loaded);
		// Unity's bool conversion of an object is false once it has been destroyed, so this checks
		// that the menu is gone after the load.
		Assert.False (menu);
	}

	[Fact]
	public void MainMenuLoadingLoadsTheMenuAfterAThirdOfASecond ()
	{
		string loaded = null;
		Engine.BuildScene = name => loaded = name;
		var loading = Scenes.MainMenu ().Menu.LoadingScript;
		loading.MainMenuLoading ();
		// 2 frames are 0.2 s, which is under a third of a second. 4 frames are 0.4 s, which is
		// past it.
		Frames (2);
		Assert.Null (loaded);
		Frames (2);
		Assert.Equal ("MainMenu", loaded);
	}

	[Fact]
	public void AFreshInstallShowsTheVehicleHelpThenTheSceneryHelp ()
	{
		var help = Scenes.MainMenu ().Help;
		Frames (1);
		Assert.True (help.trainSelectionHelp.activeSelf);
		help.hideTrainSelectionHelp ();
		Assert.False (help.trainSelectionHelp.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("FirstTimeLaunch"));
		Assert.True (help.EnvirmentHelp.activeSelf);
		// The reset clears every key, so FirstTimeLaunch is saved again to act as a returning
		// launch.
		Engine.Reset ();
		PlayerPrefs.SetInt ("FirstTimeLaunch", 1);
		help = Scenes.MainMenu ().Help;
		Frames (1);
		Assert.False (help.trainSelectionHelp.activeSelf);
	}

	[Fact]
	public void AGuestTypesANameThatIsSavedAndShownAndTheBarCloses ()
	{
		var guest = Scenes.MainMenu ().Guest;
		Frames (1);
		// With no saved name the user name defaults to GUEST and the name field is shown.
		Assert.Equal ("GUEST", PlayerPrefs.GetString ("UserName"));
		Assert.True (guest.NameField.activeSelf);
		guest.InputText.text = "Ada";
		guest.NameController ();
		Assert.Equal ("Ada", PlayerPrefs.GetString ("UserName"));
		Assert.Equal ("Ada", guest.HelloNameText.text);
		Assert.False (guest.barController.activeSelf);
		// A second menu is built without a reset, so it reads the saved name back and keeps the
		// name field hidden.
		guest = Scenes.MainMenu ().Guest;
		Frames (1);
		Assert.Equal ("Ada", guest.HelloNameText.text);
		Assert.False (guest.NameField.activeSelf);
	}

	[Fact]
	public void SolidBackgroundsTakeTheColourAndTranslucentOnesItsRgbAt175 ()
	{
		var colors = Scenes.MainMenu ().Menu.gamePlayColor;
		var colour = new Color (0.2f, 0.4f, 0.6f, 1f);
		colors.colorCangeNow (colour);
		Assert.Equal (colour, colors.BGs [0].color);
		// Translucent backgrounds keep the colour's RGB but take an alpha of 175/255, about 0.686.
		// The static selectedColor records the full colour.
		Assert.Equal (new Color (0.2f, 0.4f, 0.6f, 175f / 255), colors.BGsTrans [0].color);
		Assert.Equal (colour, ColorManager.selectedColor);
	}

	[Fact]
	public void EveryTextTakesTheFontOfTheSavedLanguage ()
	{
		PlayerPrefs.SetInt ("IsEnglishLanguage", 1);
		// Two separate Font instances let Assert.Same tell which one was applied; a saved value of
		// 1 selects the second font.
		var fonts = new[] { new Font (), new Font () };
		var texts = new[] { Scenes.Add<Text> ("Title"), Scenes.Add<Text> ("Score") };
		Scenes.Add<GPTranslationController> ("Translation", t => {
			t.Fonts = fonts;
			t.Texts = texts;
		});
		Frames (1);
		Assert.All (texts, t => Assert.Same (fonts [1], t.font));
	}

	/// <summary>
	/// Builds a level selection with hidden panels and an Env1 object whose first child acts as the
	/// lock overlay that the tests read.
	/// </summary>
	private static levelSelection Levels ()
	{
		return Scenes.Add<levelSelection> ("LevelSelection", l => {
			l.busSelection = Scenes.Hidden ("BusSelection");
			l.LoadingSpin = Scenes.Hidden ("LoadingSpin");
			l.BlackOut = Scenes.Hidden ("BlackOut");
			l.TotalCoins = Scenes.Add<Text> ("TotalCoins");
			l.LockEnv1 = new GameObject ("Env1");
			new GameObject ("Lock").transform.parent = l.LockEnv1.transform;
		});
	}

	[Fact]
	public void BuyingTheLockedLevelUnlocksItAndLetsItBeEntered ()
	{
		PlayerPrefs.SetInt ("BusTotalCoins", 300);
		var levels = Levels ();
		Frames (1);
		Assert.Equal ("300", levels.TotalCoins.text);
		var overlay = levels.LockEnv1.transform.GetChild (0).gameObject;
		Assert.True (overlay.activeSelf);
		// Level 1 is selected and then bought for 200, so 300 minus 200 leaves 100 coins, which
		// are saved and shown.
		levels.SelectEnvNum (1);
		levels.PurchaseEnv1 (200);
		Assert.False (overlay.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("LockEnv1"));
		Assert.Equal (100, PlayerPrefs.GetInt ("BusTotalCoins"));
		Assert.Equal ("100", levels.TotalCoins.text);
		// Entering the now-owned level saves its number, shows the spinner and hides the
		// selection.
		levels.SelectEnv (levels.LockEnv1);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedEnv"));
		Assert.True (levels.LoadingSpin.activeSelf);
		Assert.False (levels.gameObject.activeSelf);
	}

	[Fact]
	public void ALockedLevelIsNotEnteredNorBoughtWithTooFewCoinsAndCloseGoesBack ()
	{
		PlayerPrefs.SetInt ("BusTotalCoins", 100);
		var levels = Levels ();
		Frames (1);
		// 100 coins is under the 200 price, so nothing changes and the still-locked level cannot
		// be entered.
		levels.PurchaseEnv1 (200);
		Assert.Equal (100, PlayerPrefs.GetInt ("BusTotalCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("LockEnv1"));
		levels.SelectEnv (levels.LockEnv1);
		Assert.False (levels.LoadingSpin.activeSelf);
		Assert.True (levels.gameObject.activeSelf);
		// Close hides the level selection and shows the bus selection again.
		levels.Close ();
		Assert.True (levels.busSelection.activeSelf);
		Assert.False (levels.gameObject.activeSelf);
	}
}

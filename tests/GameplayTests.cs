/*
 * Checks the gameplay scripts by building their objects with Scenes, stepping the engine with
 * Frames and filling its key sets, and sending trigger and visibility messages by hand, because
 * Engine.Frame runs only Start, Update, timers and LateUpdate and raises no physics or rendering
 * events. Each test reads back transforms, velocities, animator bools, texts, PlayerPrefs, and
 * whether objects still exist through Object's bool conversion.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
	/// <summary>
	/// One frame runs each behaviour's Start before the test drives it.
	/// </summary>
	private static FishSimulator Fish ()
	{
		var fish = Scenes.Gameplay ().Fish;
		Frames (1);
		return fish;
	}

	/// <summary>
	/// The object's name and tag are the same, and only the tag tells the two water layers apart.
	/// </summary>
	private static Collider Water (string tag)
	{
		var water = Scenes.Add<Collider> (tag);
		water.gameObject.tag = tag;
		return water;
	}

	[Fact]
	public void TheFishTurnsOnlyWhileAKeyIsHeld ()
	{
		var fish = Fish ();
		// Engine.Frame clears both key sets after each frame, so a down or up event lasts one
		// frame; the test expects turning to carry on between the down and up events.
		Engine.KeysDown.UnionWith (new[] { KeyCode.A, KeyCode.W });
		Frames (2);
		Engine.KeysUp.UnionWith (new[] { KeyCode.A, KeyCode.W });
		Frames (3);
		// Transform wraps angles into 0 to 360, so a turn below zero on Y reads as 358.
		Assert.Equal (new Vector3 (0f, 358f, 2f), fish.transform.eulerAngles);
		Engine.KeysDown.UnionWith (new[] { KeyCode.D, KeyCode.S });
		Frames (1);
		Engine.KeysUp.UnionWith (new[] { KeyCode.D, KeyCode.S });
		Frames (2);
		Assert.Equal (new Vector3 (0f, 359f, 1f), fish.transform.eulerAngles);
	}

	[Fact]
	public void TheFishDivesAndSurfacesInTheWater ()
	{
		var fish = Fish ();
		var body = fish.GetComponent<Rigidbody> ();
		var top = Water ("WaterTop");
		var up = Water ("WaterUp");
		Engine.KeysDown.UnionWith (new[] { KeyCode.UpArrow, KeyCode.S });
		Frames (1);
		// Gravity is expected to be off while S is held in the top layer, back on once S is
		// released, and off again only after the fish has left both layers.
		fish.gameObject.SendMessage ("OnTriggerStay", top);
		Assert.False (body.useGravity);
		Engine.KeysUp.Add (KeyCode.S);
		Frames (1);
		fish.gameObject.SendMessage ("OnTriggerStay", top);
		Assert.True (body.useGravity);
		Engine.KeysDown.Add (KeyCode.S);
		Frames (1);
		fish.gameObject.SendMessage ("OnTriggerStay", top);
		fish.gameObject.SendMessage ("OnTriggerStay", up);
		fish.gameObject.SendMessage ("OnTriggerExit", top);
		Assert.True (body.useGravity);
		fish.gameObject.SendMessage ("OnTriggerExit", up);
		fish.gameObject.SendMessage ("OnTriggerExit", top);
		Assert.False (body.useGravity);
	}

	[Fact]
	public void SpeedAndBoostStayWithinTheirLimits ()
	{
		var fish = Fish ();
		var body = fish.GetComponent<Rigidbody> ();
		// Rigidbody.Step turns the last frame's forces into velocity, at a mass of 1, at the start
		// of the next frame, so velocity lags input by a frame; the test expects 3.75 after 5
		// frames and a cap of 7.5.
		fish.ForwardButtonDown ();
		fish.ToggleBoost ();
		Frames (5);
		Assert.Equal (3.75f, body.velocity.x, 3);
		Frames (25);
		Assert.Equal (7.5f, body.velocity.x, 3);
		fish.ForwardButtonUp ();
		fish.ToggleBoost ();
		Frames (30);
		Assert.Equal (0f, body.velocity.x);
	}

	[Fact]
	public void TheFishEatsOnePreyAtATimeAndGainsCappedHealth ()
	{
		var fish = Fish ();
		var animator = fish.AnimationController;
		// Starting from 95, eating is expected to cap health at 100.
		fish.CurrentHealth = 95f;
		var prey = new GameObject ("Prey");
		var other = new GameObject ("OtherPrey");
		fish.ManualAttackButtonPressed ();
		// This second EatPrey comes while prey is already held and is expected to be ignored,
		// which leaves other unparented.
		fish.EatPrey (prey);
		fish.EatPrey (other);
		Assert.Same (fish.MouthJoint.transform, prey.transform.parent);
		Assert.Null (other.transform.parent);
		Assert.Equal (100f, fish.CurrentHealth);
		Assert.False (fish.ManualAttackButton.activeSelf);
		Frames (11);
		Assert.True (animator.GetBool ("Attack"));
		Frames (10);
		Assert.False (animator.GetBool ("Attack"));
		// Becomes false once the pending Destroy has ended the prey at the end of a frame.
		Assert.False (prey);
		Assert.True (other);
		Assert.Null (fish.AttackedPrey);
		Assert.Equal (100f - 2.1f * fish.HealthStarvingSpeed, fish.CurrentHealth, 3);
	}

	[Fact]
	public void ASecondAttackPressIsIgnoredWhileTheFlagIsSet ()
	{
		var fish = Fish ();
		var animator = fish.AnimationController;
		fish.ManualAttackButtonPressed ();
		Frames (5);
		// This press comes while the first attack's flag is still set, so no second attack is
		// expected to start.
		fish.ManualAttackButtonPressed ();
		Frames (6);
		Assert.False (animator.GetBool ("Attack"));
		fish.ManualAttackButtonPressed ();
		Frames (5);
		Assert.True (animator.GetBool ("Attack"));
	}

	[Fact]
	public void ACoinAndANearMissOfOver15UnitsScore ()
	{
		// SetCoinScore adds to this saved balance as well as to the shown count, so 10 becomes 11.
		PlayerPrefs.SetInt ("TrainTotalCoins", 10);
		var scene = Scenes.Gameplay ();
		var fish = scene.Fish.GetComponent<Collider> ();
		scene.Coin.SendMessage ("OnTriggerExit", fish);
		Frames (1);
		Assert.Equal ("1", scene.UI.CoinsText.text);
		Assert.Equal (11, PlayerPrefs.GetInt ("TrainTotalCoins"));
		Assert.False (scene.Coin);
		// The first pass spans exactly 15 units of X and is expected to score nothing, leaving
		// Text's empty default; the second pass spans 15.5 units and is expected to show 15.
		scene.NearMiss.SendMessage ("OnTriggerEnter", fish);
		fish.transform.position = new Vector3 (15f, 0f, 0f);
		scene.NearMiss.SendMessage ("OnTriggerExit", fish);
		Assert.Equal ("", scene.UI.ScoreText.text);
		scene.NearMiss.SendMessage ("OnTriggerEnter", fish);
		fish.transform.position = new Vector3 (30.5f, 0f, 0f);
		scene.NearMiss.SendMessage ("OnTriggerExit", fish);
		Assert.Equal ("15", scene.UI.ScoreText.text);
		var increment = Scenes.Add<IncrementScoreHandler> ("IncrementScore");
		increment.gameObject.SendMessage ("HideIncScore");
		Assert.False (increment.gameObject.activeSelf);
	}

	[Fact]
	public void OneHeavyVehicleAtATimeFreedOnceThePlayerHasPassedIt ()
	{
		// The flag is static and outlives earlier tests, so it is cleared first.
		JustOneHeavyVechileOnScene.isHeavyVechileOnScene = false;
		var player = Scenes.Add<playerBIKEControl> ("Player");
		var first = Scenes.Add<JustOneHeavyVechileOnScene> ("Truck", t => t.transform.position = new Vector3 (0f, 0f, 50f));
		var second = Scenes.Add<JustOneHeavyVechileOnScene> ("Bus");
		var rock = Scenes.Add<Destroyer> ("Rock");
		Frames (1);
		// The truck woke first and holds the flag, so the bus is expected to be destroyed.
		Assert.False (second);
		first.gameObject.SendMessage ("OnBecameInvisible");
		Frames (11);
		Assert.True (first);
		Assert.True (JustOneHeavyVechileOnScene.isHeavyVechileOnScene);
		// This moves the player past the truck's Z of 50; the frame lets playerBIKEControl.Update
		// copy the new position into thisPosition before visibility is lost again.
		player.transform.position = new Vector3 (0f, 0f, 60f);
		Frames (1);
		first.gameObject.SendMessage ("OnBecameInvisible");
		Assert.False (JustOneHeavyVechileOnScene.isHeavyVechileOnScene);
		Frames (9);
		Assert.True (first);
		Frames (2);
		Assert.False (first);
		rock.gameObject.SendMessage ("OnBecameInvisible");
		Frames (1);
		Assert.False (rock);
		Scenes.Add<JustOneHeavyVechileOnScene> ("Truck");
		Frames (1);
		// LoadScene ends every object and calls OnDestroy on the components that have woken; a new
		// bus surviving shows that the flag was freed.
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Gameplay");
		var afterReload = Scenes.Add<JustOneHeavyVechileOnScene> ("Bus");
		Frames (1);
		Assert.True (afterReload);
	}

	[Fact]
	public void SoundSourcesGetTheirClipsAndTheLoopStartsATenthAfterStart ()
	{
		var clip = new AudioClip ();
		var bus = Scenes.Add<BusSoundController> ("BusSound", b => b.BgSourceClip = clip);
		var silent = Scenes.Add<BusSoundController> ("SilentSound");
		var game = Scenes.Add<GamePlaySoundController> ("GameSound", g => {
			g.BgSourceClip = clip;
			g.HornClip = new AudioClip ();
		});
		Frames (1);
		Assert.Same (clip, bus.BgSource.clip);
		Assert.True (bus.BgSource.loop);
		Assert.False (bus.BgSource.isPlaying);
		// The loop is expected to start a tenth of a second after Start, which ran in the first
		// frame; a single frame of 0.11 moves the clock past that point, whatever frame length
		// Frames uses.
		Engine.Frame (0.11f);
		Assert.True (bus.BgSource.isPlaying);
		Assert.False (silent.BgSource.isPlaying);
		Assert.Same (clip, game.BgSource.clip);
		Assert.True (game.BgSource.loop);
		Assert.Same (game.HornClip, game.HornSource.clip);
		Assert.True (game.wiperSource.loop);
		Assert.False (game.hitSource.loop);
	}

	[Fact]
	public void TheSkyFollowsTheTargetUntilTheGameEnds ()
	{
		var target = new GameObject ("Fish").transform;
		var sky = Scenes.Add<skyFollow> ("Sky", s => {
			s.targetTrans = target;
			s.offset = new Vector3 (1f, 50f, 2f);
		});
		target.position = new Vector3 (10f, 3f, 20f);
		Frames (1);
		Assert.Equal (new Vector3 (11f, 50f, 22f), sky.transform.position);
		GamePlayController.isGameEnded = true;
		target.position = new Vector3 (30f, 3f, 40f);
		Frames (1);
		// Cleared before the assert, so a failure cannot leave the shared static set for other
		// tests.
		GamePlayController.isGameEnded = false;
		Assert.Equal (new Vector3 (11f, 50f, 22f), sky.transform.position);
	}

	[Fact]
	public void SceneryScrollsTurnsAndShowsSpeed ()
	{
		var water = Scenes.Add<scrollUv> ("Water", s => s.gameObject.AddComponent<Renderer> ());
		var rock = Scenes.Add<rockRotate> ("Rock").gameObject;
		var gauge = Scenes.Add<rigidSpeed> ("Gauge", g => {
			g.needle = new GameObject ("Needle").transform;
			g.gameObject.AddComponent<Rigidbody> ().velocity = new Vector3 (0f, 5f, 0f);
		});
		// A force added during one frame reaches velocity only at the next frame's Step, so two
		// frames run before the checks.
		var pushed = Scenes.Add<ForceTest> ("Body", f => {
			f.RotateValue = 90f;
			f.gameObject.AddComponent<Rigidbody> ();
		});
		Frames (2);
		Assert.Equal (new Vector2 (0.2f, 0f), water.mat.GetTextureOffset ("_MainTex"));
		Assert.Null (rock.GetComponent<rockRotate> ());
		// rockRotate is expected to remove itself after turning the rock by a multiple of 10
		// degrees on Y.
		Assert.Equal (0f, rock.transform.eulerAngles.y % 10f);
		Assert.Equal (5f, gauge.needle.eulerAngles.z);
		Assert.Equal (18f, pushed.transform.eulerAngles.y, 3);
		Assert.True (pushed.GetComponent<Rigidbody> ().velocity.x > 0f);
	}

	[Fact]
	public void HelpPanelsStartHiddenAndEachShowOpensItsPanel ()
	{
		var help = Scenes.Add<HelpController> ("Help", h => {
			h.CameraHelp = new GameObject ("CameraHelp");
			h.SliderHelpSimple = new GameObject ("SliderHelpSimple");
			h.SliderHelpBullet = new GameObject ("SliderHelpBullet");
		});
		Frames (1);
		// Start is expected to hide all three panels, and each Show call to open its own panel.
		Assert.False (help.CameraHelp.activeSelf || help.SliderHelpSimple.activeSelf || help.SliderHelpBullet.activeSelf);
		help.ShowCameraHelp ();
		help.ShowSliderHelpSimple ();
		help.ShowSliderHelpBullet ();
		Assert.True (help.CameraHelp.activeSelf && help.SliderHelpSimple.activeSelf && help.SliderHelpBullet.activeSelf);
	}
}

// Does the engine's part: runs the main menu as a user would, then the gameplay scene that it
// loads, moving the fish and telling the triggers it passes as the physics engine would.
using System;
using UnityEngine;

const float frame = 0.1f;
GameplayScene gameplay = null;
Engine.BuildScene = name => {
	if (name == "Gameplay") {
		gameplay = Scenes.Gameplay ();
	}
};

var menu = Scenes.MainMenu ().Menu;
Engine.Frame (frame);
menu.TrainSelect (0);
menu.TrainSelect (1);
menu.OKTrain ();
menu.NextClickVSelect ();
menu.NextClickESelect ();
menu.Play ();
while (gameplay == null) {
	Engine.Frame (frame);
}

// The triggers' half lengths along X: the coin is 1 unit long, the near-miss trigger 18.
var fish = gameplay.Fish.gameObject;
var triggers = new (GameObject trigger, float halfLength)[] { (gameplay.Coin, 0.5f), (gameplay.NearMiss, 9f) };
bool Inside ((GameObject trigger, float halfLength) t) => Math.Abs (fish.transform.position.x - t.trigger.transform.position.x) <= t.halfLength;

Engine.KeysDown.Add (KeyCode.UpArrow);
for (int i = 0; i < 60; i++) {
	Engine.Frame (frame);
	var was = Array.ConvertAll (triggers, Inside);
	fish.transform.position += fish.GetComponent<Rigidbody> ().velocity * frame;
	for (int t = 0; t < triggers.Length; t++) {
		if (Inside (triggers [t]) != was [t]) {
			string message = was [t] ? "OnTriggerExit" : "OnTriggerEnter";
			triggers [t].trigger.SendMessage (message, fish.GetComponent<Collider> (), SendMessageOptions.DontRequireReceiver);
			fish.SendMessage (message, triggers [t].trigger.GetComponent<Collider> (), SendMessageOptions.DontRequireReceiver);
		}
	}
}
Console.WriteLine ("Score " + gameplay.UI.ScoreText.text + ", coins " + gameplay.UI.CoinsText.text + ", saved TrainTotalCoins " + PlayerPrefs.GetInt ("TrainTotalCoins"));

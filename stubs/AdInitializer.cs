// Stand-in for the ad service, which is not rebuilt here: it shows no ad and only prints that one
// was asked for.
using UnityEngine;

public static class AdInitializer
{
	public static void ShowStartButtonPressAdd ()
	{
		Debug.Log ("AdInitializer: start-button ad asked for (no ad service here)");
	}
}

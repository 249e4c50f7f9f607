/*
 * Shows a first-launch tutorial: the train selection help opens while FirstTimeLaunch is still 0,
 * and hiding it saves the flag and opens the environment help.
 */
using UnityEngine;

public class MainMenuHelp : MonoBehaviour {
	int FirstTimeLaunch;
	public GameObject trainSelectionHelp;
	public GameObject EnvirmentHelp;
	/// <summary>
	/// Both panels are hidden in Awake, before Start decides whether to show the first one.
	/// </summary>
	void Awake () {
		trainSelectionHelp.SetActive (false);
		EnvirmentHelp.SetActive (false);
		FirstTimeLaunch = PlayerPrefs.GetInt ("FirstTimeLaunch");
	}


	void Start () {
		if(FirstTimeLaunch == 0){
			showTrainSelectionHelp ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void showTrainSelectionHelp(){
		trainSelectionHelp.SetActive (true);
	}

	public void showEnirmentHelp(){
		EnvirmentHelp.SetActive (true);
	}

	public void hideTrainSelectionHelp(){
		if (trainSelectionHelp.activeSelf) {
			trainSelectionHelp.SetActive(false);
			PlayerPrefs.SetInt ("FirstTimeLaunch",1);
			showEnirmentHelp();
		}
	}

	public void hideEnirmentHelp(){
		EnvirmentHelp.SetActive (false);
	}
}

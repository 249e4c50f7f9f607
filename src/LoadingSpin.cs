/*
 * Shows the loading screen, hides the listed objects and then loads the Gameplay or MainMenu scene
 * after a short delay.
 */
using UnityEngine;

public class LoadingSpin : MonoBehaviour
{

	public GameObject LoadingBg;
	public GameObject[] LoadingRawData;

	void Start ()
	{
		LoadingBg.SetActive (false);
	}

	public void GamePlayLoading()
	{
		// Invoke delays run on scaled time, so if the time scale were left at 0 the scene load
		// would never fire.
		Time.timeScale = 1.0f;
		LoadingBg.SetActive(true);

		for (int i = 0; i < LoadingRawData.Length; i++)
		{
			LoadingRawData[i].SetActive(false);
		}

		Debug.Log ("GamePlay");
		Invoke ("GamePlay", 1.0f);
	}

	public void MainMenuLoading()
	{
		Time.timeScale = 1.0f;
		LoadingBg.SetActive (true);

		for (int i = 0; i < LoadingRawData.Length; i++) {
			LoadingRawData[i].SetActive(false);
		}

		Debug.Log ("MainMenu");
		Invoke ("MainMenu", 0.3f);
	}

    void GamePlay()
    {
        MASHApplication.LoadLevel("Gameplay");
    }

    void MainMenu()
    {
        Debug.Log("MainMenuCalled");
        MASHApplication.LoadLevel("MainMenu");
    }
}

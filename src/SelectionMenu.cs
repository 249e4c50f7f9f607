/*
 * Runs the menu flow across the main, vehicle and environment panels and handles buying locked
 * items. Each enable resets panels and dialogues, loads the coin total into three labels, and
 * syncs the train, environment and option toggles to their stored indexes. Picking a locked item
 * opens the purchase dialogue when the coins cover its price, or the insufficient dialogue
 * otherwise, each with train or environment buttons to match; an unlocked pick is stored at once.
 * The picked child is kept for YESTrain or YESEnv, which buy it through its LockController.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionMenu : MonoBehaviour
{
	/// <summary>
	/// Cached coin total that the lock checks compare against; ResetCoins reloads it after a
	/// purchase changes the stored value.
	/// </summary>
	int tCoins;
	public Text totalCoins;
	public Text totalCoinsVehicleSelection;
	public Text totalCoinsEnvSelection;
	public GameObject BusPurchaseText;
	public GameObject EnvPurchaseText;
	public GameObject PurchaseDialogue;
	public GameObject InsufficentDialogue;
	public GameObject yesTrainBtn;
	public GameObject yesEnvBtn;
	public GameObject oKTrainBtn;
	public GameObject oKEnvBtn;
	/// <summary>
	/// Set by the lock controllers and read by YESTrain and YESEnv, so a selection must come before
	/// a yes press.
	/// </summary>
	GameObject selecttrain;
	GameObject selectEnv;
	public GameObject TrainContent;
	public GameObject EnvContent;
	public GameObject OptionContent;	
	public LoadingSpin LoadingScript;
	public GameObject snowEffect;
	
	public ColorManager gamePlayColor;

	public GameObject MainMenu;
	public GameObject VehicleSelection;
	public GameObject EnvSelection;

	void OnEnable ()
	{
		// Restores a time scale of 1 on every enable.
		Time.timeScale = 1;
		MainMenu.SetActive(true);
		VehicleSelection.SetActive(false);
		EnvSelection.SetActive(false);
		InsufficentDialogue.SetActive (false);
		PurchaseDialogue.SetActive (false);
		yesTrainBtn.SetActive (false);
		yesEnvBtn.SetActive (false);
		oKTrainBtn.SetActive (false);
		oKEnvBtn.SetActive (false);

		if (BusPurchaseText) {
			BusPurchaseText.SetActive (false);
		}
		if (EnvPurchaseText) {
			EnvPurchaseText.SetActive (false);
		}
		ResetCoins ();
		InitTrains ();
		InitEnv ();
		InitOption ();
		InitColor (PlayerPrefs.GetInt ("SelectedTrainNum"));
	}	

	void ResetCoins(){
		tCoins = PlayerPrefs.GetInt ("TrainTotalCoins");
		totalCoins.text = tCoins.ToString ();
		totalCoinsVehicleSelection.text = tCoins.ToString ();
		totalCoinsEnvSelection.text = tCoins.ToString ();
	}

	/// <summary>
	/// The game-play colour is set to cOne whatever index is passed.
	/// </summary>
	void InitColor (int stn)
	{
		gamePlayColor.colorCangeNow(gamePlayColor.cOne);
	}

	void InitTrains ()
	{
		int num = PlayerPrefs.GetInt ("SelectedTrainNum");
		
		// Only the child at the stored SelectedTrainNum ends up switched on.
		for (int i = 0; i < TrainContent.transform.childCount; i++) {
			GameObject o = TrainContent.transform.GetChild (i).gameObject;
			if (i == num) {
				if (!o.GetComponent<Toggle>().isOn) {
					o.GetComponent<Toggle>().isOn = true;
				}
				// Stored index 2 or 3 moves the content to world x 300, and 4 or 5 moves it to x
				// -384; other indexes leave it in place.
				if (i == 2 || i == 3) {
					TrainContent.transform.position = new Vector3 (300, TrainContent.transform.position.y, TrainContent.transform.position.z);
				}
				if (i == 4 || i == 5) {
					TrainContent.transform.position = new Vector3 (-384, TrainContent.transform.position.y, TrainContent.transform.position.z);
				}
			} else {
				o.GetComponent<Toggle>().isOn = false;
			}		
		}
	}
	
	public void TrainSelect (int tValue)
	{
		TrainLockController (tValue);
	}
	
	void InitEnv ()
	{
		// The snow toggle is disabled first and re-enabled below only when the stored environment
		// is index 2.
		if (snowEffect) {
			snowEffect.GetComponent<Toggle> ().interactable = false;
		}
		int num = PlayerPrefs.GetInt ("SelectedEnvNum");
		
		for (int i = 0; i < EnvContent.transform.childCount; i++) {
			GameObject o = EnvContent.transform.GetChild (i).gameObject;
			if (i == num) {
				if (!o.GetComponent<Toggle>().isOn) {
					o.GetComponent<Toggle>().isOn = true;
				}
				if (i == 2 || i == 3) {
					
					// Environment 2 or 3 moves this content to world x -134.
					EnvContent.transform.position = new Vector3 (-134, EnvContent.transform.position.y, EnvContent.transform.position.z);
					if(i==2){
						snowEffect.GetComponent<Toggle> ().interactable = true;
					}
				}
			} else {
				o.GetComponent<Toggle>().isOn = false;
			}		
		}
	}
	
	public void EnvoirmentSelect (int eValue)
	{
		EnvLockController (eValue);
	}
	
	void InitOption ()
	{
		int num = PlayerPrefs.GetInt ("SelectedOptionNum");
		
		for (int i = 0; i < OptionContent.transform.childCount; i++) {
			GameObject o = OptionContent.transform.GetChild (i).gameObject;
			if (i == num) {
				if (!o.GetComponent<Toggle>().isOn) {
					o.GetComponent<Toggle>().isOn = true;
				}
				if (i == 3) {
					
					// Option 3 moves this content to world x -71.
					OptionContent.transform.position = new Vector3 (-71, OptionContent.transform.position.y, OptionContent.transform.position.z);
				}
			} else {
				o.GetComponent<Toggle>().isOn = false;
			}		
		}
	}
	
	public void OptionSelect (int oValue)
	{
		// Options have no lock, so the pick is stored directly.
		PlayerPrefs.SetInt ("SelectedOptionNum", oValue);
	}
	
	/// <summary>
	/// x must be a valid child index of TrainContent.
	/// </summary>
	void TrainLockController (int x)
	{
		BusPurchaseText.SetActive (false);
		EnvPurchaseText.SetActive (false);
		selecttrain = TrainContent.transform.GetChild (x).gameObject;
		if (selecttrain.GetComponent<LockController> ().isLock) {
			// A price equal to the coins counts as affordable: 300 coins and a price of 300 open
			// the purchase dialogue, while a price of 301 opens the insufficient one.
			if (tCoins >= selecttrain.GetComponent<LockController> ().price) {
				yesTrainBtn.SetActive (true);
				yesEnvBtn.SetActive (false);
				PurchaseDialogue.SetActive (true);
				InitColor (x);
				BusPurchaseText.SetActive (true);
			} else {
				oKTrainBtn.SetActive (true);
				oKEnvBtn.SetActive (false);
				InitColor (x);
				InsufficentDialogue.SetActive (true);
			}
		} else {
			PlayerPrefs.SetInt ("SelectedTrainNum", x);
			InitColor (PlayerPrefs.GetInt ("SelectedTrainNum"));
		}
	}
	
	public void YESTrain ()
	{
		
		selecttrain.GetComponent<LockController> ().Purchased ();
		// Purchased lowers the stored coins, so ResetValues reloads tCoins and the labels;
		// InitTrains then re-syncs the toggles to SelectedTrainNum, which the purchase itself does
		// not change.
		ResetValues ();
		InitTrains ();
	}

	void ResetValues ()
	{
		ResetCoins ();
		if (PurchaseDialogue.activeSelf) {
			PurchaseDialogue.SetActive (false);
		}
		if (InsufficentDialogue.activeSelf) {
			InsufficentDialogue.SetActive (false);
		}
	}
	
	public void NO ()
	{
		// Declining reverts both toggle groups to the stored selections.
		InitTrains ();
		InitEnv ();
		if (PurchaseDialogue.activeSelf) {
			PurchaseDialogue.SetActive (false);
		}
		if (InsufficentDialogue.activeSelf) {
			InsufficentDialogue.SetActive (false);
		}
	}
	
	public void OKTrain ()
	{
		InitTrains ();
		if (PurchaseDialogue.activeSelf) {
			PurchaseDialogue.SetActive (false);
		}
		if (InsufficentDialogue.activeSelf) {
			InsufficentDialogue.SetActive (false);
		}
	}
	
	public void OKEnv ()
	{
		InitEnv ();
		if (PurchaseDialogue.activeSelf) {
			PurchaseDialogue.SetActive (false);
		}
		if (InsufficentDialogue.activeSelf) {
			InsufficentDialogue.SetActive (false);
		}
	}
	
	void EnvLockController (int x)
	{
		 BusPurchaseText.SetActive (false);
		 EnvPurchaseText.SetActive (false);
		selectEnv = EnvContent.transform.GetChild (x).gameObject;
		if (selectEnv.GetComponent<LockController> ().isLock) {
			if (tCoins >= selectEnv.GetComponent<LockController> ().price) {
				EnvPurchaseText.SetActive (true);
				PurchaseDialogue.SetActive (true);
				yesTrainBtn.SetActive (false);
				yesEnvBtn.SetActive (true);
				// The snow toggle follows the candidate environment before the purchase is
				// confirmed.
				if (x == 2) {
					snowEffect.GetComponent<Toggle> ().interactable = true;
				}
				else {
					snowEffect.GetComponent<Toggle>().interactable = false;
				}
			} else {
				oKTrainBtn.SetActive (false);
				oKEnvBtn.SetActive (true);
				InsufficentDialogue.SetActive (true);
			}
		} else {
			PlayerPrefs.SetInt ("SelectedEnvNum", x);
			if (x == 2) {
				if (snowEffect) {
					snowEffect.GetComponent<Toggle> ().interactable = true;
				}
			} else {
				if (snowEffect) {
					// The option is reset to 0 only when moving away while the snow toggle was
					// enabled, so repeated picks of other environments leave it alone.
					if (snowEffect.GetComponent<Toggle> ().interactable) {
						snowEffect.GetComponent<Toggle> ().interactable = false;
						PlayerPrefs.SetInt ("SelectedOptionNum", 0);
						InitOption ();
					}
				}
			}
		}
	}
	
	public void YESEnv ()
	{
		selectEnv.GetComponent<LockController> ().Purchased ();
		// Here the snow check uses the LockController id rather than the child index.
		if (selectEnv.GetComponent<LockController> ().id == 2) {
			snowEffect.GetComponent<Toggle> ().interactable = true;
		} else {
			if(snowEffect.GetComponent<Toggle>().interactable)
			{
				PlayerPrefs.SetInt ("SelectedOptionNum", 0);
				InitOption ();
			}
		}
		ResetValues ();
		InitEnv ();
	}
		
	/// <summary>
	/// Each navigation method leaves exactly one of the three panels active.
	/// </summary>
	public void NextClickVSelect(){
		EnvSelection.SetActive(false);
		VehicleSelection.SetActive(true);
		MainMenu.SetActive(false);
		AdInitializer.ShowStartButtonPressAdd();

	}

	public void NextClickESelect(){
		EnvSelection.SetActive(true);
		VehicleSelection.SetActive(false);
		MainMenu.SetActive(false);
	}

	public void Play(){
		LoadingScript.GamePlayLoading ();
	}

	public void BackClickETV(){
		EnvSelection.SetActive(false);
		VehicleSelection.SetActive(true);
		MainMenu.SetActive(false);
	}

	public void BackClickVTM(){
		EnvSelection.SetActive(false);
		VehicleSelection.SetActive(false);
		MainMenu.SetActive(true);		
	}

	public void MoreAppsClicked(){
		Application.OpenURL("https://play.google.com/store/search?q=lornetec&c=apps");
	}
}

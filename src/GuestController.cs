/*
 * Manages the stored player name: a missing name is saved as "GUEST", which shows the name entry
 * field, while any other name is shown in the greeting.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuestController : MonoBehaviour
{
	public Text InputText;
	public Text HelloNameText;
	public GameObject NameField;
	public GameObject barController;

	void Start ()
	{
		InitNameController ();
	}

	void InitNameController ()
	{
		Debug.Log ("user name " + PlayerPrefs.GetString ("UserName"));
		if (PlayerPrefs.GetString ("UserName") == "") {
			PlayerPrefs.SetString ("UserName", "GUEST");
		}
		if (PlayerPrefs.GetString ("UserName") == "GUEST") {
			NameField.SetActive (true);
		} else {
			HelloNameText.text = PlayerPrefs.GetString ("UserName");
		}
	}

	public void NameController ()
	{
		// Saves the typed text as the name and closes the bar through its DropBarController.
		HelloNameText.text = InputText.text;
		PlayerPrefs.SetString ("UserName", InputText.text);
		barController.GetComponent<DropBarController> ().BarInactive ();
	}
}

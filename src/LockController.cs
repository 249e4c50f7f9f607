/*
 * Shows whether one purchasable item is locked, using a PlayerPrefs key made of prefix and id
 * where 1 means owned; the lock image mirrors isLock.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockController : MonoBehaviour {
	
	public int price;
	public Text priceText;
	int totalCoins;
	public GameObject lockImage;
	public bool isLock;
	public string prefix;
	public int id;
	
	// Use this for initialization
	void OnEnable () {
		totalCoins = PlayerPrefs.GetInt ("TrainTotalCoins");
		// Items priced 0 or less are marked owned on every enable.
		if (price <= 0) {
			PlayerPrefs.SetInt (prefix + id, 1);
		}
		priceText.text = price.ToString();
		int u = PlayerPrefs.GetInt(prefix+""+id);
		if (u == 0) {
			Unlock (true);
		} else {
			Unlock (false);
		}
	}

	public void Purchased(){
		totalCoins = PlayerPrefs.GetInt ("TrainTotalCoins");
		totalCoins = totalCoins - price;
		// Coins never go negative: 30 coins and a price of 50 store 0.
		if (totalCoins <= 0) {
			totalCoins = 0;
		}

		PlayerPrefs.SetInt ("TrainTotalCoins", totalCoins);
		Debug.Log ("prefix " + prefix + " id " + id);
		PlayerPrefs.SetInt (prefix + id, 1);
		Unlock (false);
	}

	void Unlock(bool u){
		isLock = u;
		lockImage.SetActive (u);
	}
}

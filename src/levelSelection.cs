/*
 * Drives the environment selection panel. On start it shows the saved BusTotalCoins balance and
 * shows the first environment's lock child unless LockEnv1 is stored as nonzero. SelectEnvNum
 * stores the chosen index for SelectEnv to log, PurchaseEnv1 spends coins to unlock, and Close
 * swaps back to the bus selection panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class levelSelection : MonoBehaviour {

	public static string levelName;
    public GameObject busSelection;
    public GameObject LoadingSpin;
    public GameObject BlackOut;

    int totalCoinsCount;
    public Text TotalCoins;

    public GameObject LockEnv1;


	void Start () {

        totalCoinsCount = PlayerPrefs.GetInt("BusTotalCoins");
       this.TotalCoins.text = totalCoinsCount.ToString();


        // A missing LockEnv1 key reads as 0, so the lock shows until a purchase stores 1.
        if(PlayerPrefs.GetInt("LockEnv1") == 0)LockEnv1.transform.GetChild(0).gameObject.SetActive(true);
        else LockEnv1.transform.GetChild(0).gameObject.SetActive(false);


    }

    public void SelectEnvNum(int envNum)
    {
        PlayerPrefs.SetInt("SelectedEnv", envNum);
    }

    public void SelectEnv(GameObject env)
    {

       
        // An active first child marks the environment as locked, so the click does nothing.
        if (env.transform.GetChild(0).gameObject.activeSelf) {

        }
        else {
            BlackOut.SetActive(true);
           LoadingSpin.SetActive(true);
           this.gameObject.SetActive(false);
            Debug.Log("Selected Env "+ PlayerPrefs.GetInt("SelectedEnv"));
        }
    }


    public void PurchaseEnv1(int price)
    {
        // Reread the balance from PlayerPrefs; for example 500 coins at price 300 leaves 200.
        totalCoinsCount = PlayerPrefs.GetInt("BusTotalCoins");
        if (totalCoinsCount >= price) {
            BlackOut.SetActive(true);
            LockEnv1.transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("LockEnv1", 1);
            int NewBal = totalCoinsCount - price;
            PlayerPrefs.SetInt("BusTotalCoins", NewBal);
            this.TotalCoins.text=NewBal.ToString();
        }
        else {
        }
    }

    public void Close()
    {

        BlackOut.SetActive(true);

        this.gameObject.SetActive(false);

        busSelection.SetActive(true);

    }


}

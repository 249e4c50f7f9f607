using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gameplay score and coins; coins picked up are also added to the saved TrainTotalCoins balance
/// that the menu spends.
/// </summary>
public class UIControl : MonoBehaviour
{
	public static UIControl Static;

	public Text ScoreText;

	public Text CoinsText;

	private int score;

	private int coins;

	private void Awake ()
	{
		Static = this;
	}

	public void SetScore (int value)
	{
		score += value;
		ScoreText.text = score.ToString ();
	}

	public void SetCoinScore (int value)
	{
		coins += value;
		CoinsText.text = coins.ToString ();
		PlayerPrefs.SetInt ("TrainTotalCoins", PlayerPrefs.GetInt ("TrainTotalCoins") + value);
	}
}

/*
 * When a Player-tagged collider leaves this trigger, calls SetCoinScore(1) and destroys this coin.
 */
using UnityEngine;

public class CoinScore : MonoBehaviour
{

	void Start()
	{

	}

	void OnTriggerExit(Collider inc)
	{
		if (inc.tag.Contains("Player"))
		{
			UIControl.Static.SetCoinScore(1);
			Destroy(this.gameObject);
			return;
		}
	}

}

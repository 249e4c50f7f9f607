/*
 * At start, gives each listed Text the font whose index is the stored IsEnglishLanguage value.
 */
using UnityEngine.UI;
using UnityEngine;

public class GPTranslationController : MonoBehaviour {

	public Font[] Fonts;
	public  Text[] Texts;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < Texts.Length; i++) {
			Texts [i].font = Fonts [PlayerPrefs.GetInt("IsEnglishLanguage")];
		}
	}	
}

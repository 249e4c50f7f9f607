/*
 * Paints every BGs image the given colour and every BGsTrans image the same RGB at alpha 175/255,
 * then keeps the colour in the static selectedColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorManager : MonoBehaviour
{	
	public UnityEngine.UI.Image[] BGs;
	public UnityEngine.UI.Image[] BGsTrans;
	public Color cOne;
	public Color cTwo;
	public Color cThree;
	public Color cFour;
	public Color cFive;
	public Color cSix;
	public static Color selectedColor = Color.black;	

	public void colorCangeNow(Color newColor){

		for (int i = 0; i < BGs.Length; i++) {
			BGs[i].color = newColor;
		}

		for (int i = 0; i < BGsTrans.Length; i++) {
			BGsTrans[i].color = new Color(newColor.r,newColor.g,newColor.b,(175f/255));
		}

		selectedColor = newColor;
	}	
}

/*
 * Three help overlays start hidden, and each Show method turns one on; nothing here hides them
 * again.
 */
using UnityEngine;

public class HelpController : MonoBehaviour
{
	public GameObject CameraHelp;
	public GameObject SliderHelpSimple;
	public GameObject SliderHelpBullet;

	// Use this for initialization
	void Start ()
	{
		CameraHelp.SetActive (false);
		SliderHelpSimple.SetActive (false);
		SliderHelpBullet.SetActive (false);
	}
	
	public void ShowCameraHelp ()
	{
		CameraHelp.SetActive (true);
	}
	
	public void ShowSliderHelpSimple ()
	{
		SliderHelpSimple.SetActive (true);
	}
	
	public void ShowSliderHelpBullet ()
	{
		SliderHelpBullet.SetActive (true);
	}
}

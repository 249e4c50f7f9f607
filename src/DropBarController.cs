/*
 * Deactivates the object it sits on whenever BarInactive is called.
 */
using UnityEngine;

public class DropBarController : MonoBehaviour
{
	public void BarInactive ()
	{
		gameObject.SetActive (false);
	}
}

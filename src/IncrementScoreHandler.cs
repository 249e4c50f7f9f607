/*
 * Deactivates its own GameObject when the private HideIncScore runs.
 */
using UnityEngine;

public class IncrementScoreHandler : MonoBehaviour
{
	private void HideIncScore ()
	{
		gameObject.SetActive (false);
	}
}

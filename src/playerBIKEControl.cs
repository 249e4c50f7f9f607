using UnityEngine;

public class playerBIKEControl : MonoBehaviour
{
	/// <summary>
	/// The player's position, kept for traffic that waits until the player has passed it.
	/// </summary>
	public static Vector3 thisPosition;

	void Update ()
	{
		thisPosition = transform.position;
	}
}

/*
 * Update is empty, so attaching this component has no effect.
 */
using UnityEngine;

public class rigidbodyTravel : MonoBehaviour {
	
	void Update () {
		
	}
}

/*
 * Start and Update are both empty, so this component does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class store : MonoBehaviour {
	

	void Start () {
		
		

	}

	void Update () {

	}


	
}

/*
 * Each frame sets the needle's z angle in degrees to the Rigidbody's vertical velocity.
 */
using UnityEngine;

public class rigidSpeed : MonoBehaviour {

    public Transform needle;

	void Start () {
	
	}
	
	void Update () {

        needle.rotation = Quaternion.Euler(new Vector3(0, 0, GetComponent<Rigidbody>().velocity.y));
     
	}
}

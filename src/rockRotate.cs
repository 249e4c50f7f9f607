/*
 * Gives a random yaw from 0 to 350 in 10-degree steps, then removes itself.
 */
using UnityEngine;

public class rockRotate : MonoBehaviour {

	void Start () {
        transform.Rotate(0f, Random.Range(0, 36) * 10f, 0f);
        Destroy(this);
	}
}

/*
 * Records where a collider tagged with Player enters this trigger and, on exit, calls SetScore(15)
 * if it moved more than 15 units since.
 */
using UnityEngine;

public class CloseCall : MonoBehaviour {

	public int score = 0;

	private Vector3 entrancePoint = Vector3.zero;

	void Start () {
	
	}

	void OnTriggerEnter(Collider inc){
		if (inc.tag.Contains("Player")) {
			entrancePoint = inc.transform.position;
			return;
		}
	}

	void OnTriggerExit(Collider inc){
		if (inc.tag.Contains("Player")) {
			float distance = Vector3.Distance(inc.transform.position, entrancePoint);
			Debug.Log ("other " + inc.gameObject.name + " this " + this.gameObject.name + " distance " + distance);
			// Entry at z 0 and exit at z 20 scores; exit at z 10 does not.
			if (distance > 15) {
				UIControl.Static.SetScore(15);
			}

			return;
		}
	}
}

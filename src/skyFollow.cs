/*
 * Until the game ends, keeps this object offset from the target in x and z, with height fixed at
 * offset.y.
 */
using UnityEngine;

public class skyFollow : MonoBehaviour {

	public Transform targetTrans;
	public Transform thisTransform;
	float speed = 0.2f;

	public Vector3 offset;
    bool justOnce;

	void Start () {
	thisTransform = transform;
	}
	
	void LateUpdate () {
		if(!GamePlayController.isGameEnded && targetTrans!=null){
		thisTransform.position = new Vector3(offset.x+targetTrans.position.x, offset.y, targetTrans.position.z+offset.z);
		}
	}
}

using UnityEngine;

/// <summary>
/// Pushes the body along its local right axis each frame while yawing RotateValue degrees per
/// second.
/// </summary>
public class ForceTest : MonoBehaviour
{
	private Rigidbody rb;

	public float RotateValue;

	// Use this for initialization
	private void Start ()
	{
		rb = GetComponent<Rigidbody> ();
		InvokeRepeating ("ChangeRotation", 5f, 5f);
	}

	private void ChangeRotation ()
	{
	}

	// Update is called once per frame
	private void Update ()
	{
		rb.AddForce (transform.right * 100f);
		transform.Rotate (new Vector3 (0f, RotateValue * Time.deltaTime, 0f));
	}
}

/*
 * Moves and feeds a player-controlled fish. Update turns held keys and the forward-button
 * callbacks into a fixed per-frame turn, ramps a swim speed and a boost multiplier, and writes the
 * rigidbody velocity along transform.right. Triggers from tagged water volumes switch CurrentState
 * between WaterSurface (gravity on) and UnderWater (gravity off). EatPrey parents a caught prey to
 * the mouth joint and restores health, and DoneAttack destroys the prey two seconds later, while
 * LateUpdate drains health every frame.
 */
using UnityEngine;

public class FishSimulator : MonoBehaviour
{
	private int LevNO;
	private int LockedFrom;

	public GameObject MouthJoint;

	public Animator AnimationController;

	private Rigidbody rigid;

	private bool keyPressedW;

	private bool keyPressedA;

	private bool keyPressedS;

	private bool keyPressedD;

	private bool keyPressedArrowForward;

	private bool keyPressedBoost;

	private float CurrentVelocity;

	public float UnderRotationSpeed = 0.01f;

	public float SwimMaxVelocity = 5f;

	public float SwimAcceleration = 5f;

	private float BoostCurrentValue = 1f;

	public float BoostMaxValue = 1.5f;

	public float BoostAcceleration = 1f;

	private float TimeOnSurface;

	private float TimeInWater;

	private float RotateUp;

	private float RotateLeft;

	private float Forward;

	private FishState CurrentState = FishState.WaterSurface;

	private bool WaterUpColliding;

	public GameObject AttackedPrey;

	public GameObject BloodDefault;

	public GameObject ManualAttackButton;

	public float MaxHealth = 100f;

	public float CurrentHealth = 100f;

	public float HealthStarvingSpeed = 0.1f;

	// Use this for initialization
	private void Start ()
	{
		LevNO = PlayerPrefs.GetInt ("LevNo");
		LockedFrom = PlayerPrefs.GetInt ("LockedFrom");
		rigid = GetComponent<Rigidbody> ();
		if (AnimationController == null) {
			AnimationController = GetComponent<Animator> ();
		}
	}

	public void ForwardButtonDown ()
	{
		keyPressedArrowForward = true;
	}

	public void IncrementHealthBy (float value)
	{
		// Only the upper bound is enforced: 95 + 10 gives 105, which is clamped to 100 with the
		// default MaxHealth.
		CurrentHealth += value;
		if (CurrentHealth > MaxHealth) {
			CurrentHealth = MaxHealth;
		}
	}

	public void ManualAttackButtonPressed ()
	{
		// The Attack flag doubles as a busy guard, so presses during the one-second window before
		// DoneManualAttack runs are ignored.
		if (AnimationController.GetBool ("Attack")) {
			return;
		}
		AnimationController.SetBool ("Attack", true);
		Invoke ("DoneManualAttack", 1f);
	}

	public void DoneManualAttack ()
	{
		AnimationController.SetBool ("Attack", false);
	}

	public void DisableManualAttack ()
	{
		ManualAttackButton.SetActive (false);
	}

	public void EnableManualAttack ()
	{
		ManualAttackButton.SetActive (true);
	}

	public void EatPreyFinally (GameObject prey)
	{
		gameObject.SendMessage ("DeathCall", prey);
		Debug.Log ("Eat prey Inside");
		DisableManualAttack ();
		// Cancelling the pending manual-attack reset keeps it from clearing the Attack flag before
		// the two-second DoneAttack runs.
		if (IsInvoking ("DoneManualAttack")) {
			CancelInvoke ("DoneManualAttack");
		}
		IncrementHealthBy (10f);
		prey.transform.parent = MouthJoint.transform;
		prey.transform.localEulerAngles = new Vector3 (0f, 0f, 90f);
		prey.transform.localPosition = new Vector3 (-0.0122f, 0.0143f, 0.0133f);
		prey.transform.localScale = new Vector3 (prey.transform.localScale.x * 0.8f, prey.transform.localScale.y * 0.8f, prey.transform.localScale.z * 0.8f);
		AttackedPrey = prey;
		AnimationController.SetBool ("Attack", true);
		Invoke ("DoneAttack", 2f);
	}

	private void AttackingFishLevController ()
	{
	}

	public void EatPrey (GameObject prey)
	{
		Debug.Log ("Eat prey");
		// A prey still held in the mouth blocks any new catch until DoneAttack sets AttackedPrey
		// back to null.
		if (AttackedPrey == null) {
			EatPreyFinally (prey);
		}
	}

	public void DoneAttack ()
	{
		AnimationController.SetBool ("Attack", false);
		Destroy (AttackedPrey);
		AttackedPrey = null;
	}

	public void ForwardButtonUp ()
	{
		keyPressedArrowForward = false;
	}

	private void ChangeFishStateFromWaterSurfaceToUnderWater ()
	{
		CurrentState = FishState.UnderWater;
		rigid.useGravity = false;
	}

	private void TestPlayerStateOnWaterUpCollission ()
	{
		WaterUpColliding = true;
	}

	private void TestPlayerStateOnWaterUpNotColliding ()
	{
		WaterUpColliding = false;
	}

	private void ChangeFishStateFromUnderWaterToWaterSurface ()
	{
		CurrentState = FishState.WaterSurface;
		rigid.useGravity = true;
	}

	private void TestPlayerStateOnWaterTopNotColliding ()
	{
		// If the fish is still touching WaterUp when it leaves WaterTop, it is sent back to the
		// surface whatever keys are held.
		if (WaterUpColliding) {
			Debug.Log ("Log 2.0");
			ChangeFishStateFromUnderWaterToWaterSurface ();
		} else if (CurrentState == FishState.WaterSurface && RotateUp < 0f && keyPressedArrowForward) {
			Debug.Log ("Log 2.1");
			ChangeFishStateFromWaterSurfaceToUnderWater ();
		}
	}

	private void TestPlayerStateOnWaterTopCollission ()
	{
		// Diving needs S (RotateUp -1) plus forward; surfacing from underwater needs forward with
		// S released, since a RotateUp of 0 also passes the >= 0 test.
		if (CurrentState == FishState.WaterSurface && RotateUp < 0f && keyPressedArrowForward) {
			ChangeFishStateFromWaterSurfaceToUnderWater ();
		} else if (CurrentState == FishState.UnderWater && RotateUp >= 0f && keyPressedArrowForward) {
			ChangeFishStateFromUnderWaterToWaterSurface ();
		}
	}

	/// <summary>
	/// The water triggers tell the dive and surface rules apart by tag: "WaterTop" is the surface
	/// layer and "WaterUp" the one above it.
	/// </summary>
	private void OnTriggerStay (Collider other)
	{
		if (other.tag == "WaterTop") {
			TestPlayerStateOnWaterTopCollission ();
		} else if (other.tag == "WaterUp") {
			TestPlayerStateOnWaterUpCollission ();
		}
	}

	private void OnTriggerExit (Collider other)
	{
		if (other.tag == "WaterTop") {
			TestPlayerStateOnWaterTopNotColliding ();
		} else if (other.tag == "WaterUp") {
			TestPlayerStateOnWaterUpNotColliding ();
		}
	}

	public void ToggleBoost ()
	{
		keyPressedBoost = !keyPressedBoost;
	}

	private void LateUpdate ()
	{
		// With the default 0.1 per second, the fish loses 6 health per minute.
		CurrentHealth -= HealthStarvingSpeed * Time.deltaTime;
	}

	// Update is called once per frame
	private void Update ()
	{
		if (CurrentState == FishState.WaterSurface) {
			TimeOnSurface += Time.deltaTime;
		} else {
			TimeOnSurface = 0f;
		}
		if (CurrentState == FishState.UnderWater) {
			TimeInWater += Time.deltaTime;
		} else {
			TimeInWater = 0f;
		}
		// Flags are set on key press and cleared on release, so they stay true while a key is
		// held; the up arrow shares the on-screen forward button's handlers.
		if (Input.GetKeyDown (KeyCode.W)) {
			keyPressedW = true;
		}
		if (Input.GetKeyDown (KeyCode.A)) {
			keyPressedA = true;
		}
		if (Input.GetKeyDown (KeyCode.S)) {
			keyPressedS = true;
		}
		if (Input.GetKeyDown (KeyCode.D)) {
			keyPressedD = true;
		}
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			ForwardButtonDown ();
		}
		if (Input.GetKeyDown (KeyCode.Space)) {
			keyPressedBoost = true;
		}
		if (Input.GetKeyUp (KeyCode.W)) {
			keyPressedW = false;
		}
		if (Input.GetKeyUp (KeyCode.A)) {
			keyPressedA = false;
		}
		if (Input.GetKeyUp (KeyCode.S)) {
			keyPressedS = false;
		}
		if (Input.GetKeyUp (KeyCode.D)) {
			keyPressedD = false;
		}
		if (Input.GetKeyUp (KeyCode.UpArrow)) {
			ForwardButtonUp ();
		}
		if (Input.GetKeyUp (KeyCode.Space)) {
			keyPressedBoost = false;
		}
		// Reset each frame so that released keys stop the turn; S is checked after W and A after
		// D, so S and A win when both keys of a pair are held.
		RotateUp = 0f;
		RotateLeft = 0f;
		if (keyPressedW) {
			RotateUp = 1f;
		}
		if (keyPressedS) {
			RotateUp = -1f;
		}
		if (keyPressedD) {
			RotateLeft = 1f;
		}
		if (keyPressedA) {
			RotateLeft = -1f;
		}
		if (keyPressedArrowForward) {
			Forward = 1f;
		}
		Debug.Log ("Forward " + Forward);
		Debug.Log ("Input Vector " + RotateLeft);
		// Rotation is one degree per frame and is not scaled by Time.deltaTime, so turning speed
		// follows the frame rate.
		transform.Rotate (new Vector3 (0f, RotateLeft, RotateUp));
		if (keyPressedArrowForward) {
			// With the defaults (acceleration 5, max 5), holding forward reaches full speed in one
			// second and releasing it comes to rest in one second.
			CurrentVelocity += Time.deltaTime * SwimAcceleration;
		} else {
			CurrentVelocity -= Time.deltaTime * SwimAcceleration;
		}
		if (CurrentVelocity < 0f) {
			CurrentVelocity = 0f;
		}
		if (CurrentVelocity > SwimMaxVelocity) {
			CurrentVelocity = SwimMaxVelocity;
		}
		if (keyPressedBoost) {
			BoostCurrentValue += Time.deltaTime * BoostAcceleration;
		} else {
			BoostCurrentValue -= Time.deltaTime * BoostAcceleration;
		}
		// The boost multiplier stays between 1 and BoostMaxValue; with the defaults it climbs from
		// 1 to 1.5 in half a second.
		if (BoostCurrentValue < 1f) {
			BoostCurrentValue = 1f;
		}
		if (BoostCurrentValue > BoostMaxValue) {
			BoostCurrentValue = BoostMaxValue;
		}
		// Velocity is overwritten every frame, e.g. 5 × 1.5 = 7.5 units per second along the local
		// x axis; the force added below only acts in the next physics step.
		rigid.velocity = transform.right * (CurrentVelocity * BoostCurrentValue);
		if (keyPressedArrowForward) {
			rigid.AddForce (transform.right * 10000f);
		}
		// Underwater, an x Euler angle outside ±1 degree is rotated back by its own negative, e.g.
		// 5 gives Rotate(-5, 0, 0).
		if (CurrentState == FishState.UnderWater && (transform.eulerAngles.x < -1f || transform.eulerAngles.x > 1f)) {
			transform.Rotate (new Vector3 (transform.eulerAngles.x * -1f, 0f, 0f));
		}
	}
}

using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	/// <summary>
	/// These settings are static so that choices made on the title screen carry into the level
	/// scene.
	/// </summary>
	public static bool invertX, invertY, invertRoll;
	public static float lookSpeed = 0.5f;

	private float horizontalLook, verticalLook, roll;
	private float horizontalCurrentVelocity, verticalCurrentVelocity, rollCurrentVelocity;

	public Material fader;
	private float fade;
	public Gradient fadeGradient;
	
	public GameManager gameManager;
	
	public float lookSpeedMultiplier = 4.0f;
	public float acceleration = 50.0f;
	public float rollSpeed = 0.5f;
	private float smoothTime = 0.08f;
	public float fadeSpeed = 0.3f;
	
	private bool hasDied = false;

	void Start () {		
		// A random roll at each start varies how the tunnel looks from one level to the next.
		transform.eulerAngles = new Vector3(0f, 0f, Random.value * 360f);
		// The ship restarts at z -200, in the entry corridor, moving forward at 100.
		transform.position = new Vector3(0f, 0f, -200.0f);
		
		rigidbody.velocity = new Vector3(0f,0f,100.0f);
		fade = 0f;
		
		// Start is also called at the far plane, so each call builds the next level.
		gameManager.GenerateLevel();
	}

	void Awake(){
		// Awake resets the score before any Update of the run can read it.
		ScoreManager.finalScore = false;
		ScoreManager.score = 0;
	}

	void Update () {
		//transparency on material that simulates the cockpit window you are flying in.
		fader.color = fadeGradient.Evaluate(fade);		
		fade = Mathf.Min(fade+Time.deltaTime*fadeSpeed, 1f);
		
		//getting controls
		float h = Input.GetAxis("Horizontal Look");
		float v = Input.GetAxis("Vertical Look");
		float r = Input.GetAxis("Roll");

		//inverts gamepad-controls according to the settings
		if (invertX) { h = -h; }
		if (invertY) { v = -v; }
		if (invertRoll) { r = -r; }

		//Smoothing out controls
		roll = Mathf.SmoothDamp(roll, r, ref rollCurrentVelocity, smoothTime);
		horizontalLook = Mathf.SmoothDamp(horizontalLook, h, ref horizontalCurrentVelocity, smoothTime);
		verticalLook = Mathf.SmoothDamp(verticalLook, v, ref verticalCurrentVelocity, smoothTime);

		//Applies the rotations
		transform.Rotate(new Vector3(verticalLook*lookSpeed*lookSpeedMultiplier, horizontalLook*lookSpeed*lookSpeedMultiplier, -roll*rollSpeed));

		//Calculates score based on how far you get before you crash. You receive +1 for every successful level completed
		if (!ScoreManager.finalScore) { 
			// Score is the number of levels cleared plus the progress through this one, from z
			// -200 to 400; at level 2, z 100 gives 1 + 0.5 = 1.5.
			ScoreManager.score = GameManager.level-1;
			ScoreManager.score += Mathf.Clamp(Mathf.InverseLerp(-200.0f, 400.0f, transform.position.z), 0f, 1f);
		}
	}
	
	void FixedUpdate () {
		//constant acceleration
		rigidbody.AddForce(transform.forward * acceleration);
		
		//If you fall back behind the start, you die
		if (transform.position.z < -400.0f) {
			Death();
		}
		//Before the level you have to stay inside the narrow entry, or you die
		if (-400.0f < transform.position.z && transform.position.z < 0f) {
			// The entry corridor is 10 units wide, half the width of the level.
			if (Mathf.Abs(transform.position.x) > 5.0f || Mathf.Abs(transform.position.y) > 5.0f) {
				Death();
			}
		}
		//Inside the level you have to stay within the walls, or you die
		if (0f < transform.position.z && transform.position.z < 400.0f) {
			if (Mathf.Abs(transform.position.x) > 10.0f || Mathf.Abs(transform.position.y) > 10.0f) {
				Death();
			}
		}
		//If you cross the "far plane" start the next level.
		if (transform.position.z > 400.0f) {
			// Calling Start again resets the position, velocity and fade and generates the next
			// level.
			Start();
		}
	}
	
	void OnTriggerEnter () {
		Death();
	}
	
	void Death () {
		// The guard stops several deaths in the same step from loading the death scene more than
		// once.
		if (!hasDied)
		{
			Application.LoadLevel("Death");
			hasDied = true;
		}
	}
}

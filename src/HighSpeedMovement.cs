using UnityEngine;

public class HighSpeedMovement : MonoBehaviour {

	//Constant force that pushes the entity towards the player.
	void FixedUpdate () {
		// Scaling by the fixed timestep gives a constant acceleration of about 5000 times that
		// step.
		rigidbody.AddForce(new Vector3(0f,0f,-Time.deltaTime*5000.0f), ForceMode.Acceleration);
	}
}

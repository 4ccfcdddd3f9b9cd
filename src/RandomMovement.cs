/*
 * Pushes and spins a rigidbody with a random acceleration and torque on all three axes. It keeps
 * each pair for a random 1 to 1.5 seconds by default, then draws new ones.
 */
using UnityEngine;

public class RandomMovement : MonoBehaviour {

	//Same as BounceMovement, but without the force/torque being limited to the Y-axis.

	Vector3 force, torque;
	
	/// <summary>
	/// Starts at 0, so new values are drawn on the first FixedUpdate.
	/// </summary>
	float changeForceCountdown;

	public float changeForceMinInterval = 1f, changeForceMaxInterval = 1.5f;
	public float randomForce = 15f, randomTorque = 25f;
	void FixedUpdate () {
		//new force
		if (changeForceCountdown <= 0f) {
			force = new Vector3(Random.Range(-randomForce, randomForce), Random.Range(-randomForce, randomForce), Random.Range(-randomForce, randomForce));
			torque = new Vector3(Random.Range(-randomTorque, randomTorque), Random.Range(-randomTorque, randomTorque),Random.Range(-randomTorque, randomTorque));
			changeForceCountdown = Random.Range(changeForceMinInterval, changeForceMaxInterval);
		}
		changeForceCountdown -= Time.deltaTime;
		
		//apply it
		rigidbody.AddForce(force, ForceMode.Acceleration);
		rigidbody.AddTorque(torque, ForceMode.Acceleration);
	}
}

using UnityEngine;

public class BounceMovement : MonoBehaviour {

	//initial values for force and torque (rotation)
	Vector3 force, torque;

	//A tool for changing force at random intervalls
	float changeForceCountdown;

	//The two extremes for how many seconds before changing the force
	public float changeForceMinInterval = 1f, changeForceMaxInterval = 3f;

	//these are the two values that determines how strong the entity is pushed and how fast it rotates
	public float randomForce = 30f, randomTorque = 10f;

	//For every fixed update of physics, push and rotate the object around randomly.
	void FixedUpdate () {
		//new force
		if (changeForceCountdown <= 0f) {
			// Only vertical force is applied here, while the torque is random on all three axes.
			force = new Vector3(0f, Random.Range(-randomForce, randomForce), 0f);
			torque = new Vector3(Random.Range(-randomTorque, randomTorque),Random.Range(-randomTorque, randomTorque),Random.Range(-randomTorque, randomTorque));
			// A countdown of zero at the start makes the first physics step pick a force at once.
			changeForceCountdown = Random.Range(changeForceMinInterval, changeForceMaxInterval);
		}
		// Inside FixedUpdate, Time.deltaTime gives the fixed timestep.
		changeForceCountdown -= Time.deltaTime;

		//apply it
		rigidbody.AddForce(force, ForceMode.Acceleration);
		rigidbody.AddTorque(torque, ForceMode.Acceleration);
	}
}

using UnityEngine;

public class StaticRandomRotation : MonoBehaviour {

	//The values for maximum rotation speed in degrees per second. (probably)
	public Vector3 fromRotation = new Vector3(0f, 0f, -25f), toRotation = new Vector3(0f, 0f, 25f);

	//The rotation speed for the current object.
	Vector3 rotationSpeed;

	//simple script for randomizing looping-rotational movement speed based on the given limit-values given.
	void Start () {
		// One random value t is used for all axes, so every axis sits at the same fraction between
		// the two limits.
		rotationSpeed = Vector3.Lerp(fromRotation, toRotation, Random.value);
	}

	//Actual rotation, it also knows that time.deltatime is in seconds, since it uses it for the calculation.
	void Update () {
		// The rotation is in world space, so it ignores the object's own orientation.
		transform.Rotate(rotationSpeed*Time.deltaTime, Space.World);
	}
}

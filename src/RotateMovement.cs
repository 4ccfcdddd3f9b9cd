using UnityEngine;

public class RotateMovement : MonoBehaviour {


	//Randomly, applies a torque with mostly left,right/up,down according to random integers to an entity.
	void FixedUpdate () {	
		// Random.Range(-1,1) returns only -1 or 0 for ints, so each axis gets either a negative
		// torque or none.
		rigidbody.AddTorque(new Vector3(Random.Range(-1,1)*2,Random.Range(-1,1)*10,Random.Range(-1,1)*2), ForceMode.Acceleration);
	}
}

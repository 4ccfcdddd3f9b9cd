using UnityEngine;

public class RotateMovement : MonoBehaviour {


	//Randomly, applies a torque with mostly left,right/up,down according to random integers to an entity.
	void FixedUpdate () {	
		// The int overload of Random.Range excludes its upper bound, so Random.Range(-1,2) returns -1, 0 or 1
		// and each axis gets a negative torque, none or a positive one.
		rigidbody.AddTorque(new Vector3(Random.Range(-1,2)*2,Random.Range(-1,2)*10,Random.Range(-1,2)*2), ForceMode.Acceleration);
	}
}

using UnityEngine;

public class MoreRotateMovement : MonoBehaviour {

	//Same as RotateMovement, but without the up down left right rotation.
	void FixedUpdate () {	
		// The int overload of Random.Range(-1,2) returns -1, 0 or 1, so the torque is -10, 0 or 10.
		rigidbody.AddTorque(new Vector3(0f,Random.Range(-1,2)*10,0f), ForceMode.Acceleration);
	}
}

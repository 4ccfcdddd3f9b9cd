using UnityEngine;

public class MoreRotateMovement : MonoBehaviour {

	//Same as RotateMoveMent, but without the up down left right rotation.
	void FixedUpdate () {	
		// The int overload of Random.Range(-1,1) only returns -1 or 0, so the torque is -10 or 0.
		rigidbody.AddTorque(new Vector3(0f,Random.Range(-1,1)*10,0f), ForceMode.Acceleration);
	}
}

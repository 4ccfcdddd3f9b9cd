using UnityEngine;

public class RandomStartRotation : MonoBehaviour {

	//Simple script for having a random rotation at spawn.
	void Start () {
		// Each axis gets an independent angle from 0 to 360 degrees.
		transform.eulerAngles = new Vector3(Random.value*360f,Random.value*360f,Random.value*360f);
	}
}

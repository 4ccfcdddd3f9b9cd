using UnityEngine;

public class BlockerMovement : MonoBehaviour {

	//The speed of which the entity grows and the maximum scale of the object
	public float scaleSpeed = 5f, maxScale = 20f;

	//maximum random offset along the y-axis
	public float randomY = 10f;

	//has the entity start at a random y-position.
	void Start () {
		// The offset adds to the spawn position set by GameManager.
		transform.position += new Vector3(0f, Random.Range(-randomY, randomY), 0f);
	}
	
	//grow along the x-axis up until the maximum scale
	void Update () {
		// The last step can overshoot maxScale by up to one frame's growth.
		if (transform.localScale.x < maxScale) {
			transform.localScale += new Vector3(scaleSpeed*Time.deltaTime,0f,0f);
		}
	}
}

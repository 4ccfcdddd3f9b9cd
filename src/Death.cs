using UnityEngine;

public class Death : MonoBehaviour {

	//Cooldown for loading new scene.
	float countdown = 1.0f;
	
	void Update () {
		// The countdown keeps a key still held from the run from skipping this screen in its first
		// second.
		countdown -= Time.deltaTime;

		//load title screen when the audio has finished, or when the cooldown is over and you press any key
		if (!audio.isPlaying || (countdown <= 0f && Input.anyKey)) {
			Application.LoadLevel("Title");		
		}

		//Close game if you press Escape
		if (Input.GetButton("Exit")) {
			Screen.showCursor = true;
			Screen.lockCursor = false;
			Application.Quit();
		}
	}

}

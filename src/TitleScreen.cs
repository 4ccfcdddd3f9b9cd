using UnityEngine;

public class TitleScreen : MonoBehaviour {

	//This is a trigger used for playing the intro sequence.
	public AudioSource startSound;
	/// <summary>
	/// The flag stops a second key press from restarting the intro.
	/// </summary>
	private bool hasStarted = false;

	//Hide and lock the cursor while in the titlescreen.
	void Start(){
		Screen.showCursor=false;
		Screen.lockCursor=true;
	}
	
	void Update () {
		//Close game if you press Escape
		if (Input.GetButton("Exit")) {
			Screen.showCursor=true;
			Screen.lockCursor=false;
			Application.Quit();
		}

		//start the game if you press any button except Escape or the button that changes the settings.
		if (Input.anyKey && !Input.GetKey("s") && !Input.GetKey("x") && !Input.GetKey("y") && !Input.GetKey("r") && !Input.GetKey("escape") && !hasStarted) {
			//intro animation
			animation.Play();
			startSound.Play();
			
			hasStarted = true;
		}
	}

	//The function that is called upon the end of the intro animation, starts the gameplay
	void Begin(){
		Application.LoadLevel("Level");
	}
}

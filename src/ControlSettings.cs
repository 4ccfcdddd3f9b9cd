/*
 * Lets keys change the look settings held in PlayerMovement's static fields and shows them on the
 * attached TextMesh. Each key press changes a setting and then calls UpdateText, so the text
 * always matches the current values.
 */
using UnityEngine;

public class ControlSettings : MonoBehaviour {

	private string invertX, invertY, invertRoll, sensitivity;
	private TextMesh textMesh;
	
	// Use this for initialization
	void Start () {
		textMesh = GetComponent<TextMesh>();

		UpdateText();
	}
	void Update () {
		// A lookSpeed of 0 is set to 0.5 (Medium), so the S cycle below has a known value to start
		// from.
		if (PlayerMovement.lookSpeed == 0) { PlayerMovement.lookSpeed = 0.5f; }

		if (Input.GetKeyDown("s")){
			// S steps 0.5 → 1 → 0.25 → 0.5; any other value is left unchanged.
			if (PlayerMovement.lookSpeed == 0.5f) { PlayerMovement.lookSpeed = 1f; }
			else if (PlayerMovement.lookSpeed == 1f) { PlayerMovement.lookSpeed = 0.25f; }
			else if (PlayerMovement.lookSpeed == 0.25f) { PlayerMovement.lookSpeed = 0.5f; }
		}
		// This runs after the sensitivity step above, so the text shows the new value.
		if (Input.GetKeyDown("s")){ UpdateText(); }

		if (Input.GetKeyDown("x")){
			PlayerMovement.invertX = !PlayerMovement.invertX;
			UpdateText();
		}
		if (Input.GetKeyDown("y")){
			PlayerMovement.invertY = !PlayerMovement.invertY;
			UpdateText();
		}
		if (Input.GetKeyDown("r")){
			PlayerMovement.invertRoll = !PlayerMovement.invertRoll;
			UpdateText();
		}
	}

	void UpdateText() {
		invertX = "No ";
		invertY = "No ";
		invertRoll = "No ";
		sensitivity = "Medium";
		if (PlayerMovement.invertX) { invertX = "Yes"; }
		if (PlayerMovement.invertY) { invertY = "Yes"; }
		if (PlayerMovement.invertRoll) { invertRoll = "Yes"; }

		// Any lookSpeed other than 0.25 or 1 is shown as Medium.
		if (PlayerMovement.lookSpeed == 0.25f) { sensitivity = "Low"; }
		if (PlayerMovement.lookSpeed == 1f) { sensitivity = "High"; }

		textMesh.text = "Version 1.1, Alex Example / Sam Example" + "\n[X] Invert X: " + invertX + "     [Y] Invert Y: " + invertY + "\n[R] Invert Roll: " + invertRoll + "  [S] Sensitivity: " + sensitivity;
	}
}

using UnityEngine;

public class ScorePresenter : MonoBehaviour {

	//Text manager on entity
	public TextMesh textMesh;

	//Presenting score with a rainbow effect on the deathscreen and winscreen
	public bool useRainbow;
	public Gradient rainbow; 

	//Setup visual of the presenter
	void Start () {
		textMesh = GetComponent<TextMesh>();
		// Score is rounded to two decimals, e.g. 2.4567 shows as 2.46.
		textMesh.text = "Distance traveled: " + System.Math.Round(ScoreManager.score, 2) + " light-years";
	}

	//Set color of text
	void Update () {
		if (useRainbow) {
			// Time.time*4 mod 1 sweeps the whole gradient four times a second.
			textMesh.color = rainbow.Evaluate((Time.time*4)%1);
		}
	}
}

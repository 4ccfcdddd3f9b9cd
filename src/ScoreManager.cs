using UnityEngine;

//Class for tracking the current score across scenes without linking to a game object or similar.
public class ScoreManager {
	
	public static float score;
	public static bool finalScore = false;
}

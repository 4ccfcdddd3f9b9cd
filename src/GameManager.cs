using UnityEngine;
using System.Collections.Generic;


public class GameManager : MonoBehaviour {

	//used for presenting the current level.
	public TextMesh textMesh0, textMesh1, textMesh2, textMesh3;


	//Gradients used during gameplay to adjust the colors of effects based on which level you are at.
	public Gradient particleColor, practiceWallsColor, challengeWallsColor, decorationColor, goalColor;

	//used to adjust the colors of particles and entry walls during gameplay.
	public ParticleSystem particles;
	public Material practiceWalls, entryPlaneSmall, challengeWalls, entryPlaneBig, goal, decoration;

	//testvariable used for starting at a different level
	public int startLevel = 0;

	//the current level, since we need to access it to make the score work we make it static.
	public static int level;

	//levels consist of number of entity-types and how many of those that there are and how spread out the entities are accross the level.
	[System.Serializable]
	public class LevelObject {
		public int objectCount;
		public GameObject theObject;
		public float spread = 4.5f;
	}

	[System.Serializable]
	public class Level {
		public LevelObject[] objects;
	}

	//Decorative cubes to make the background more interesting
	public Renderer[] decorationCubes;

	//array of different levels.
	public Level[] levels;

	//list containing the generated entities.
	private List<GameObject> objectList = new List<GameObject>();

	//Initializing the level, to start at level 0 unless a testvariable is set. Also making the cursor dissapear.
	void Awake() {
		level = startLevel;

		Screen.showCursor=false;
		Screen.lockCursor=true;
	}

	// Close game if you press Escape.
	void Update () {
		if (Input.GetButton("Exit")) {
			Screen.showCursor=true;
			Screen.lockCursor=false;

			Application.Quit();
		}
	}


	//Function to switch level
	public void GenerateLevel()
	{
		//upon completing the game, load the Win-screen.
		if(level>(levels.Length-1))
		{
			ScoreManager.finalScore=true;
			// On a win the score becomes the count of levels cleared, a whole number, and
			// finalScore stops PlayerMovement from overwriting it.
			ScoreManager.score=level;
			Application.LoadLevel("Win");
			return;
		}

		//delete all objects in the current level
		for (int i = 0; i < objectList.Count; i++)
		{
			Destroy(objectList[i]);
		}
		// Clearing the list after destroying keeps stale references from being destroyed again on
		// the next level.
		objectList.Clear();


		//the new level to load.
		var l = levels[Mathf.Min(level,levels.Length-1)];

		//add all objects of the new level
		foreach(LevelObject levelObject in l.objects)
		{
			//one type of entities
			for (int i = 0; i < levelObject.objectCount; i++)
			{

				//spreads out the entities along the z-axis from 50 to 350 units, as well as adding a randomness within the spread given to the type of entity.
				Vector3 pos = Vector3.Lerp(new Vector3(0f, 0f, 50f), new Vector3(0f, 0f, 350f), (i / (float)levelObject.objectCount));				
				// The offset is only in x and y, so the spread never moves an entity out of its z
				// slot.
				pos += new Vector3(Random.Range(-levelObject.spread, levelObject.spread), Random.Range(-levelObject.spread, levelObject.spread), 0f);
				
				objectList.Add(Instantiate(levelObject.theObject, pos, Quaternion.identity) as GameObject);
			}
		}


		//Trigger the change of color of entities based on the levels color gradient. Also updates the text shown.
		particles.startColor = particleColor.Evaluate(Random.value);
		practiceWalls.SetColor("_TintColor", practiceWallsColor.Evaluate(Random.value));
		// The entry plane copies the wall tint just set, so both always match.
		entryPlaneSmall.SetColor("_TintColor", practiceWalls.GetColor("_TintColor"));
		challengeWalls.SetColor("_TintColor", challengeWallsColor.Evaluate(Random.value));
		entryPlaneBig.SetColor("_TintColor", challengeWalls.GetColor("_TintColor"));
		decoration.SetColor("_TintColor", decorationColor.Evaluate(Random.value));
		goal.SetColor("_Color", goalColor.Evaluate(Random.value));

		textMesh0.text = "Level " + (level + 1);
		textMesh1.text = "Level " + (level + 1);
		textMesh2.text = "Level " + (level + 1);
		textMesh3.text = "Level " + (level + 1);

		//Decoration-blocks are either all hidden or a somewhat random amount of them show.
		if (Random.value < 0.5f) {
			for (int i = 0; i < decorationCubes.Length; i++) {
				decorationCubes[i].renderer.enabled = false;
			}			
		} else {
			float show = Random.value;
			for (int i = 0; i < decorationCubes.Length; i++) {
				// Each cube is first disabled so cubes shown in the previous level do not stay
				// visible.
				decorationCubes[i].renderer.enabled = false;				
				if (Random.value < show) {
					decorationCubes[i].renderer.enabled = true;				
				}
			}
		}
			

		// Incremented last, so during play level is one higher than the level shown.
		++level;
	}
}

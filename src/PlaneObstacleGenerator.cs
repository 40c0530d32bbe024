/*
 * Spawns a wave every generationGap seconds until stopCreation is called. Half the waves are one
 * bad item, a quarter are one good item, and a quarter are a row of one good item plus bad items
 * in other lanes. Lanes are x values taken from the fixed-position arrays, and y and z come from
 * the matching initial position.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaneObstacleGenerator : MonoBehaviour {
	public float generationGap;
	public int fixedPositionsQuant;

	public Vector3 badObstclInitPos;
	public float[] badFixedPositions;
	public GameObject[] badObstacles;

	public Vector3 goodObstclInitPos;
	public float[] goodFixedPositions;
	public GameObject[] goodObstacles;
	
	private float counter;
	/// <summary>
	/// Static, so stopCreation stops every generator at once; Start turns creation back on when the
	/// scene loads.
	/// </summary>
	private static bool create;

	void Start () {
		counter = 0;
		create = true;
	}

	void Update () {
		if (create) {
			counter += Time.deltaTime;
			if (counter >= generationGap) {
				counter = 0;
				generateObstacle ();
			}
		}
	}

	private void generateObstacle() {
		// Integer Range excludes the upper bound, so 0 to 3 are equally likely and cases 0 and 1
		// give a bad item half the time.
		switch (Random.Range(0, 4)) {
			case 0: 
			case 1:
				generateSingleObstacle(false);
				break;
			case 2:
				generateSingleObstacle(true);
				break;
			case 3:
				generateMultipleObstacle();
				break;
		}
	}

	private void generateSingleObstacle(bool goodOne) {
		GameObject[] obstacles;
		float[] fixedPositions;
		Vector3 initPos;
		if (goodOne) {
			obstacles = goodObstacles;
			fixedPositions = goodFixedPositions;
			initPos = goodObstclInitPos;
		} else {
			obstacles = badObstacles;
			fixedPositions = badFixedPositions;
			initPos = badObstclInitPos;
		}
		int i = Random.Range (0, obstacles.Length);
		GameObject obs = obstacles [i];
		Vector3 position = initPos;
		int x = Random.Range (0, fixedPositions.Length);
		position.x = fixedPositions [x];
		Instantiate(obs, position, obs.transform.rotation );
	}

	private void generateMultipleObstacle() {
		// Total items in the row, from 2 to fixedPositionsQuant inclusive; with
		// fixedPositionsQuant 3 that is 2 or 3.
		int size = Random.Range (2, fixedPositionsQuant + 1);
		List<int> occupiedPositions = new List<int> ();
		Vector3 result = goodObstclInitPos;
		int index = getNonOccupiedPosition (occupiedPositions, goodFixedPositions.Length);
		occupiedPositions.Add (index);
		result.x = goodFixedPositions[index];
		GameObject obs = goodObstacles [Random.Range (0, goodObstacles.Length)];
		Instantiate(obs, result, obs.transform.rotation );
		// The bad items reuse the good item's initial position, so only x changes, and one list of
		// taken indexes covers both arrays, so index i is treated as the same lane in each.
		for (int i = 1; i < size; i++) {
			index = getNonOccupiedPosition(occupiedPositions, badFixedPositions.Length);
			occupiedPositions.Add (index);
			result.x = badFixedPositions[index];
			obs = badObstacles [Random.Range (0, badObstacles.Length)];
			Instantiate(obs, result, obs.transform.rotation );
		}
	}

	/// <summary>
	/// Returns a random index from 0 to optionsQuant - 1 that is not already in the list; when
	/// exactly one index is left free, a scan finds it instead of retrying at random.
	/// </summary>
	private static int getNonOccupiedPosition(List<int> occupiedPositions, int optionsQuant) {
		if (occupiedPositions.Count == 0)
			return Random.Range (0, optionsQuant);
		if (occupiedPositions.Count == optionsQuant - 1) {
			for (int i = 0; i < optionsQuant; i++)
				if (!occupiedPositions.Contains (i))
					return i;
		}
		int result = Random.Range (0, optionsQuant);
		while (occupiedPositions.Contains (result)) {
			result = Random.Range (0, optionsQuant);
		}
		return result;
	}

	public static void stopCreation() {
		create = false;
	}
}

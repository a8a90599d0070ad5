/*
 * Packs per-level results from PlayerPrefs into one string and splits such a string back into
 * levels for logging. Start parses a fixed three-level sample.
 */
using UnityEngine;

public class CloudData : MonoBehaviour {
	int totalLevelPlayed;
	string pattern;

	void Start()
    {
		ParseCloudData ("1*2*3#4*5*6#7*8*9");
	}

	//generate cloudata
	void GeneratePattern()
    {
		pattern = null;
		totalLevelPlayed = 5; //no of levels played.

		for (int i = 1; i <= totalLevelPlayed; i++)
        {
			// Appends 'stars*moves*time' for levels 1 to 5, joined by '#', e.g. 3*12*40.5#2*9*31.
			pattern += PlayerPrefs.GetInt ("LvlWiseStarCount" +i) + "*" + PlayerPrefs.GetInt ("PlayerMoves" + i) + "*" + PlayerPrefs.GetFloat ("PlayerTime" + i);
			if (i != totalLevelPlayed)
            {
				pattern += "#";
			}
		}
		Debug.Log (pattern);
	}

	//to parse data.
	void ParseCloudData(string cloudData)
    {
		string[] levelStrings = cloudData.Split ('#');
		Debug.Log ("Total level played : " + levelStrings.Length);

		for (int i = 0; i < levelStrings.Length; i++)
        {
			// Each level needs at least three '*' fields, or the indexing below throws.
			string[] levelFields = levelStrings [i].Split ('*');
			Debug.Log ("Level " + (i + 1) + ":"+ "    |Star : " + levelFields [0]  
			                               + "       |Moves : " + levelFields [1]
			                               + "       |Time : " + levelFields [2]);
		}
    }
}

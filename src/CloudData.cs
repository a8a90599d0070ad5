using UnityEngine;

/// <summary>
/// Packs each level as "stars*moves*time" and joins the levels with '#', e.g. "3*12*40.5#2*9*31".
/// </summary>
public class CloudData : MonoBehaviour {
	int totalLevelPlayed;
	string pattern;

	void Start()
    {
		DecryptCloudData ("1*2*3#4*5*6#7*8*9");
	}

	//generate cloudata
	void GeneratePattern()
    {
		pattern = null;
		totalLevelPlayed = 5; //no of levels played.

		// The PlayerPrefs keys are 1-based, per level.
		for (int i = 1; i <= totalLevelPlayed; i++)
        {
			pattern += PlayerPrefs.GetInt ("LvlWiseStarCount" +i) + "*" + PlayerPrefs.GetInt ("PlayerMoves" + i) + "*" + PlayerPrefs.GetFloat ("PlayerTime" + i);
			if (i != totalLevelPlayed)
            {
				pattern += "#";
			}
		}
		Debug.Log (pattern);
	}

	//to decrypt data.
	void DecryptCloudData(string cloudData)
    {
		string[] tempString = cloudData.Split ('#');
		Debug.Log ("Total level played : " + tempString.Length);

		for (int i = 0; i < tempString.Length; i++)
        {
			// Each '#' field needs at least three '*' parts, or index [2] throws.
			string[] tempLevelWiseString = tempString [i].Split ('*');
			Debug.Log ("Level " + (i + 1) + ":"+ "    |Star : " + tempLevelWiseString [0]  
			                               + "       |Moves : " + tempLevelWiseString [1]
			                               + "       |Time : " + tempLevelWiseString [2]);
		}
    }
}

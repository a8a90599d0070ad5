using UnityEngine;

public class AnimaitonEndDetect : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
	public void AnimEnd()
	{
		print ("Animation End");
		// Throws if androidads_obnoTec.instance is still null when this runs.
		androidads_obnoTec.instance.ShowInterstialAd ();
	}
}

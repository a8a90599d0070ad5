using UnityEngine;

/// <summary>
/// Holds a list of target objects and has no behaviour of its own.
/// </summary>
public class Hint : MonoBehaviour 
{
    public GameObject[] TargetPos;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}

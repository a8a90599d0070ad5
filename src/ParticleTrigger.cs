using UnityEngine;

public class ParticleTrigger : MonoBehaviour {

	public GameObject HomePageButtons;
	public GameObject LevelSelectPart;

	// Use this for initialization
	void Awake () {

	}

	private void Start()
	{
	}

	//Deactivate all highlighted buttons
	public void DeactivateAllParticles()
	{
		HomePageButtons.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		
	}
}

using UnityEngine;

public class OnButtonClick : MonoBehaviour {

	public Tut_Swipe_Interface CountVar;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray) && Input.GetMouseButtonUp(0))
		{
			CountVar.count++;
		}
	}
}

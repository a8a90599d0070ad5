/*
 * Polls the arrow keys and the shared static swipe direction each frame, each checked against its
 * own per-direction flag.
 */
using UnityEngine;

public class LevelCompletionScript : MonoBehaviour {
	public Transform player;

	Transform oldpos;
	Transform newpos;
	bool canMoveLeft;
	bool canMoveRight;
	bool canMoveUp;
	bool canMoveDown;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown matches only on the frame of the press, while the swipe check matches on
		// every frame that swipeDirection holds that value.
		if( Input.GetKeyDown(KeyCode.RightArrow)|| SwipeControls.swipeDirection == SwipeDirection.Right) {
			if(canMoveRight) {
			}
		}
		if( Input.GetKeyDown(KeyCode.LeftArrow) || SwipeControls.swipeDirection == SwipeDirection.Left) {
			if(canMoveLeft) {
			}
		}
		if( Input.GetKeyDown(KeyCode.UpArrow)|| SwipeControls.swipeDirection == SwipeDirection.Up) {
			if(canMoveUp) {
			}
		}
		if( Input.GetKeyDown(KeyCode.DownArrow)|| SwipeControls.swipeDirection == SwipeDirection.Down) {
			if(canMoveDown) {
			}
		}
		oldpos = player;
		newpos = oldpos;
		if(oldpos != newpos) {
		}
		
	}
	
	
}

/*
 * Turns single-finger swipes into a static SwipeDirection that CircleController reads, and
 * two-finger pinches into orthographic camera zoom with per-level limits. Touches are read only
 * while the CircleController on the same GameObject is idle and not force-stopped. A swipe counts
 * when it ends within maxSwipeTime seconds after travelling more than minSwipeDist; its larger
 * axis picks the direction. The direction stays set until CircleController or SwipeReset clears
 * it.
 */
using UnityEngine;

/// <summary>
/// None means no swipe is pending.
/// </summary>
public enum SwipeDirection
{
	Up,
	Down,
	Left,
	Right,
	None
}

public class SwipeControls : MonoBehaviour {

	[Header("Swipe Config")]
	public float minSwipeDist = 50.0f;
	public float maxSwipeTime = 0.5f;
	Vector2 startPos = Vector2.zero;
	float startTime;
	bool isSwipe;
	public float orthoZoomSpeed = 0.5f;
	/// <summary>
	/// Taken from the same GameObject in Start.
	/// </summary>
	CircleController player;

	/// <summary>
	/// Static, so one pending swipe is shared across the game.
	/// </summary>
	public static SwipeDirection swipeDirection;


	// Use this for initialization
	void Start () {
		player = GetComponent<CircleController>();
		swipeDirection = SwipeDirection.None;
	}

	// Update is called once per frame
	void Update () {

		if (!player.move && !CircleController.forceStopMovement)
		{
			TouchControl();
		}
	}

	void TouchControl()
	{

		// Exactly one touch is needed; with two, only the zoom branch runs.
		if (Input.touchCount == 1)
		{
			foreach (Touch touch in Input.touches)
			{
				switch (touch.phase)
				{
					// Record initial touch position.
					case TouchPhase.Began:
						isSwipe = true;
						startTime = Time.time;
						startPos = touch.position;
						break;

					// Discard the swipe when the touch is cancelled.
					case TouchPhase.Canceled:
						isSwipe = false;
						break;
					// Report that a direction has been chosen when the finger is lifted.
					case TouchPhase.Ended:
						// Example: a touch from (100,200) to (180,230) in 0.3 s travels about 85.4
						// pixels, which is over 50, and |80| > |30| gives Right.
						float swipeTime = Time.time - startTime;
						float swipeDist = (touch.position - startPos).magnitude;

						if (isSwipe && swipeTime < maxSwipeTime && swipeDist > minSwipeDist)
						{
							Vector2 endPos = touch.position - startPos;
							Vector2 direction = Vector2.zero;

							// Set 'dir' to the correct direction.
							if (Mathf.Abs(endPos.x) > Mathf.Abs(endPos.y))
							{
								// Horizontal movement.
								direction = Vector2.right * Mathf.Sign(endPos.x);
							}
							else
							{
								// Vertical movement.
								direction = Vector2.up * Mathf.Sign(endPos.y);
							}
							
							// Only one component of direction is nonzero, so exactly one branch
							// sets the result; equal x and y magnitudes count as vertical.
							if (direction.x != 0)
							{
								if (direction.x > 0)
								{
									swipeDirection = SwipeDirection.Right;
								}
								else
								{
									swipeDirection = SwipeDirection.Left;
							}
							}
							if (direction.y != 0)
							{
								if (direction.y > 0)
								{
							
									swipeDirection = SwipeDirection.Up;

								}
								else
								{
							
									swipeDirection = SwipeDirection.Down;

								}
							}
						}

						break;
				}
			}
			// Runs on every frame a single touch is down, not only when a swipe ends.
			LevelSelection.Instance.CheckLevelComplition();
		}

		// Two Touch Controls with Camera Zoom Out
		if (Input.touchCount == 2)
		{
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);

			// Subtracting deltaPosition rebuilds each finger's position on the previous frame.
			Vector2 touchzeroPreviousPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePreviousPos = touchOne.position - touchOne.deltaPosition;

			float prevdistanceVec = (touchzeroPreviousPos - touchOnePreviousPos).magnitude;
			float distanceVec = (touchZero.position - touchOne.position).magnitude;

			// Positive when the fingers close, which grows the size and zooms out. For example,
			// 300 to 280 pixels gives 20 × 0.5 × 0.016 ≈ +0.16.
			float distanceDelta = prevdistanceVec - distanceVec;

			// ... change the orthographic size based on the change in distance between the touches.

			if (Camera.main.orthographic)
			{
                //Camera Limits for Zoom In & Out;
                int LvlNum = LevelSelection.Instance.Lno;
				Camera.main.orthographicSize +=distanceDelta * orthoZoomSpeed * Time.deltaTime;

                // Branches are tested in order, so the first match sets the clamp: level 18 gets
                // 3.25–3.75, level 15 gets 3.9–4.3, level 30 gets 4.4–4.8, and level 40 falls to
                // 5–5.2.
                if (LvlNum < 4)
                {
                    Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 2.75f);
                    Camera.main.orthographicSize = Mathf.Min(Camera.main.orthographicSize, 3.25f);
                }
                else if (LvlNum < 12 || LvlNum == 18)
                {
                    Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 3.25f);
                    Camera.main.orthographicSize = Mathf.Min(Camera.main.orthographicSize, 3.75f);
                }
                else if ((LvlNum < 18) || (LvlNum > 50 && LvlNum < 56) || (LvlNum > 80 && LvlNum < 86)|| (LvlNum < 22 && LvlNum > 18) || (LvlNum < 116 && LvlNum > 110) || (LvlNum > 21 && LvlNum < 29))
                {
                    Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 3.9f);
                    Camera.main.orthographicSize = Mathf.Min(Camera.main.orthographicSize, 4.3f);
                }
                else if ((LvlNum > 28 && LvlNum < 35) || (LvlNum > 55 && LvlNum < 66) || (LvlNum > 85 && LvlNum < 96)|| (LvlNum < 121 && LvlNum > 115))
                {
                    Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 4.4f);
                    Camera.main.orthographicSize = Mathf.Min(Camera.main.orthographicSize, 4.8f);
                }
                else
                {
                    Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize, 5f);
                    Camera.main.orthographicSize = Mathf.Min(Camera.main.orthographicSize, 5.2f);
                }
            }
			
		}

	}
		
	/// <summary>
	/// Clears any pending swipe so that it is not acted on again.
	/// </summary>
	public static void SwipeReset()
	{
		swipeDirection = SwipeDirection.None;
	}


	 
}

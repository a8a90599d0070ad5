/*
 * Moves the player one grid tile at a time, driven by arrow keys or by the swipe direction that
 * SwipeControls publishes in a static field. Each frame, Update runs CircleMovement and then
 * DetectBlocks. CircleMovement starts a move only while no move is in progress. DetectBlocks then
 * raycasts in four directions and refreshes the canMove flags, which the next frame's input checks
 * read. A started move stores a start and a target position and advances a lerp fraction until it
 * reaches 1, then asks LevelSelection to check for completion. Translators set moveDirection and
 * directionTranslator to force a move, and the A key pops UndoList to jump back.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tile kinds offered to the level editor through EditorControl.tileType.
/// </summary>
public enum TileType
{
	None,
	White,
	Black,
	Platform,
	Keys,
	DynamicPlatForm

}

/// <summary>
/// MoveDirection has cases only for the four cardinal values, so MovingPlatf and MovingPlatfRight
/// leave the stored positions as they were.
/// </summary>
public enum Direction
{
	Up,
	Left,
	Down,
	Right,
	MovingPlatf,
	MovingPlatfRight,
}



public class CircleController : MonoBehaviour {

	/// <summary>
	/// Static and shared by every instance; set to true each time an input-started move begins, and
	/// never cleared in this class.
	/// </summary>
	public static bool dntCollideOnGameStart;
	/// <summary>
	/// Static; while true, CircleMovement ignores new input and SwipeControls stops reading
	/// touches, but a lerp already under way still runs to its end.
	/// </summary>
	public static bool forceStopMovement;
	public float moveSpeed;							// Speed factor of the movement between tiles.
	public float moveDistance;						// The distance between tiles.
	/// <summary>
	/// True for the whole lerp between tiles; it blocks new input and makes SwipeControls skip
	/// touch handling.
	/// </summary>
	public bool move;
	/// <summary>
	/// One-shot request; the next frame with move false consumes it through MoveDirection and then
	/// clears it.
	/// </summary>
	public bool directionTranslator;
	[HideInInspector] public Direction moveDirection;	// The direction that the player is moving.
	public Vector3 currentPosition;
	public Vector3 targetPosition;
	/// <summary>
	/// The canMove flags are rewritten by DetectBlocks every frame and read by the next frame's
	/// CircleMovement.
	/// </summary>
	private bool canMoveLeft;
	private bool canMoveRight;
	private bool canMoveUp,canMoveDown;
	/// <summary>
	/// Lerp fraction from 0 to 1; it is set back to 0 on arrival, and the idle timer treats 0 as
	/// standing still.
	/// </summary>
	public float progressOnMove;
    /// <summary>
    /// Seconds spent idle; it is zeroed when a move starts and again each time it reaches 5.
    /// </summary>
    public float BlockTimeCount;
    public AudioSource AudioSrc;
    /// <summary>
    /// Set in Start, so with several controllers the last one started wins.
    /// </summary>
    public static CircleController Instance;
    /// <summary>
    /// Pushed onto UndoList when a move starts; undo jumps to this object's parent position.
    /// </summary>
    public GameObject PlayerOnTile;

    /// <summary>
    /// Overwritten in Start, so any value set in the Inspector is replaced.
    /// </summary>
    public LayerMask Layer;
    RaycastHit2D hitTop, hitDown, hitLeft, hitRight;

    //For Arrow Icons
    public bool isLeft,isRight,isUp,isDown;
    /// <summary>
    /// When true, the static swipe direction is not cleared after a move or a blocked attempt.
    /// </summary>
    public bool ResetSwipe;
	public List<GameObject> UndoList = new List<GameObject>();
    /// <summary>
    /// Opens all four direction gates and sets ResetSwipe to false, so swipes are consumed again
    /// after use.
    /// </summary>
    public void PlrRestrictions()
    {
              isLeft = true;
              isRight = true;
              isUp = true;
              isDown = true;
              ResetSwipe = false;
    }

    // Update is called once per frame
    void Update () {


		// Input is handled before the raycasts, so this frame's move uses the blocking flags
		// computed on the previous frame.
		CircleMovement();
        DetectBlocks();

		//Simple Undo using list
		if (Input.GetKeyDown(KeyCode.A) && UndoList.Count > 0)
		{
			
			// Undo teleports at once without touching the move counters or any lerp under way;
			// each press removes one entry.
			transform.position = UndoList[UndoList.Count - 1].transform.parent.position;
			print(UndoList[UndoList.Count-1].transform.parent.position);
			UndoList.RemoveAt(UndoList.Count - 1);
		}
	}

	private void Start()
	{

		// Cached once here.
		AudioSrc = GetComponent<AudioSource>();
        Instance = this;

		//Raycasts only check the Wall and Teleport layers
		Layer = (1 << LayerMask.NameToLayer("Wall") | 1 << LayerMask.NameToLayer("Teleport"));

	}

	/// <summary>
	/// Touching a collider tagged LaserHit fails the level: the current level object is hidden,
	/// this controller and SwipeControls are disabled so no input remains, the fail routine starts,
	/// the level timer stops and an achievement step is counted.
	/// </summary>
	void OnTriggerEnter2D(Collider2D obj)
	{
		if (obj.CompareTag("LaserHit"))
		{
            SoundManager.SharedInstance.PlayClip("T n S new_Level failed with laser", HUD.Instance.FXVolume, false);

            LevelSelection.Instance.Level[LevelSelection.Instance.Lno].SetActive(false);
			GetComponent<CircleController>().enabled = false;
			GetComponent<SwipeControls>().enabled = false;
			LevelSelection.Instance.Cou_levelFail();
			LevelSelection.Instance.Timerbool = false;
			GooglePlay.instance.SubmitIncrementAchievement(IncrAchievement.Mortem);


		}
	}

	/// <summary>
	/// All four direction checks run in the same frame; after a successful move the swipe is reset,
	/// so later checks no longer match by swipe.
	/// </summary>
	void CircleMovement()
	{

		if (!move && !forceStopMovement)
		{
			// Each direction block needs a key press or a matching swipe, then its isX gate; if
			// the gate is false, the input is ignored without sound or animation.
			if (Input.GetKeyDown(KeyCode.RightArrow) || SwipeControls.swipeDirection == SwipeDirection.Right)
			{
				if (isRight)
				{
					if (canMoveRight)
					{

                        // A real move zeroes the idle timer, triggers the player animation and
                        // plays the swipe sound before computing the target.
                        BlockTimeCount = 0;
                        LevelSelection.Instance.Player.transform.GetComponent<Animator>().SetTrigger("PlayerTrig");
                        SoundManager.SharedInstance.PlayClip("Tints and shades_Swipe", HUD.Instance.FXVolume,false);

                        // Set the target position so that it is one tile away from where the player is currently.
                        currentPosition = transform.position;
						targetPosition = currentPosition + Vector3.right * moveDistance;

						// Set 'move' to true so that player can no longer input movements.
						move = true;
						dntCollideOnGameStart = true;
						// FixedMoves counts moves upward, FxdMvesCount counts the remaining ones
						// down, and NumMoves refreshes them in LevelSelection.
						LevelSelection.Instance.FixedMoves += 1;
						LevelSelection.Instance.FxdMvesCount -=1;
						LevelSelection.Instance.NumMoves();
						if (!ResetSwipe)
							SwipeControls.SwipeReset();
					}
					else
					{
                        // A blocked move plays the block sound and a bump animation for its
                        // direction. It then clears the swipe, since the static direction would
                        // otherwise fire this branch again every frame.
                        SoundManager.SharedInstance.PlayClip("Tints and shades_Block", HUD.Instance.FXVolume,false);

                        GetComponent<Animator>().SetTrigger("PlayerRight");
						if (!ResetSwipe)
							SwipeControls.swipeDirection = SwipeDirection.None;
					}
				}
			}

			if (Input.GetKeyDown(KeyCode.LeftArrow)||SwipeControls.swipeDirection == SwipeDirection.Left)
			{
				if (isLeft)
				{
					if (canMoveLeft)
					{

                        BlockTimeCount = 0;
                        LevelSelection.Instance.Player.transform.GetComponent<Animator>().SetTrigger("PlayerTrig");
                        SoundManager.SharedInstance.PlayClip("Tints and shades_Swipe", HUD.Instance.FXVolume,false);


                        currentPosition = transform.position;
						targetPosition = currentPosition + Vector3.left * moveDistance;
						move = true;
						dntCollideOnGameStart = true;
						LevelSelection.Instance.FixedMoves += 1;
						LevelSelection.Instance.FxdMvesCount -=1;
						LevelSelection.Instance.NumMoves();
						if (!ResetSwipe)
							SwipeControls.SwipeReset();

					}
					else
					{
                        SoundManager.SharedInstance.PlayClip("Tints and shades_Block", HUD.Instance.FXVolume,false);
                        GetComponent<Animator>().SetTrigger("PlayerLeft");
						if (!ResetSwipe)
							SwipeControls.swipeDirection = SwipeDirection.None;
					}
				}
			}

			if (Input.GetKeyDown(KeyCode.UpArrow) || SwipeControls.swipeDirection == SwipeDirection.Up)
			{
				if (isUp)
				{
					if (canMoveUp)
					{

                        BlockTimeCount = 0;
                        LevelSelection.Instance.Player.transform.GetComponent<Animator>().SetTrigger("PlayerTrig");
                        SoundManager.SharedInstance.PlayClip("Tints and shades_Swipe", HUD.Instance.FXVolume,false);


                        currentPosition = transform.position;
						targetPosition = currentPosition + Vector3.up * moveDistance;
						move = true;
						dntCollideOnGameStart = true;
						LevelSelection.Instance.FixedMoves += 1;
						LevelSelection.Instance.FxdMvesCount -=1;
						LevelSelection.Instance.NumMoves();
						if (!ResetSwipe)
							SwipeControls.SwipeReset();
					}
					else
					{
						GetComponent<Animator>().SetTrigger("PlayerUp");
                        SoundManager.SharedInstance.PlayClip("Tints and shades_Block", HUD.Instance.FXVolume,false);

                        if (!ResetSwipe)
							SwipeControls.swipeDirection = SwipeDirection.None;
					}
				}
			}

			if (Input.GetKeyDown(KeyCode.DownArrow) || SwipeControls.swipeDirection == SwipeDirection.Down)
			{
				if (isDown)
				{
					if (canMoveDown)
					{

                        BlockTimeCount = 0;
                        LevelSelection.Instance.Player.transform.GetComponent<Animator>().SetTrigger("PlayerTrig");
                        SoundManager.SharedInstance.PlayClip("Tints and shades_Swipe", HUD.Instance.FXVolume,false);


                        // Set the target position so that it is one tile away from where the player is currently.
                        currentPosition = transform.position;
						targetPosition = currentPosition + Vector3.down * moveDistance;
						move = true;
						dntCollideOnGameStart = true;
						LevelSelection.Instance.FixedMoves += 1;
						LevelSelection.Instance.FxdMvesCount -=1;
						LevelSelection.Instance.NumMoves();
						if (!ResetSwipe)
							SwipeControls.SwipeReset();
					}
					else
					{
						GetComponent<Animator>().SetTrigger("PlayerDown");
                        SoundManager.SharedInstance.PlayClip("Tints and shades_Block", HUD.Instance.FXVolume,false);

                        if (!ResetSwipe)
							SwipeControls.swipeDirection = SwipeDirection.None;
					}
				}
			}
			// Runs once per started move, after all four checks, recording PlayerOnTile as it was
			// at the start.
			if (move) UndoList.Add(PlayerOnTile);
		}

		// If 'move' has been set to true.
		if (move)
		{

			// Add to the progress of the lerp and then call lerp to set the player between its current position and the position it is moving to.
			progressOnMove += Time.deltaTime * moveSpeed;
			// Vector3.Lerp clamps its fraction to 1, so an overshoot lands exactly on the target.
			// With moveSpeed 4 at 60 fps, each frame adds about 0.067, and a move takes about 15
			// frames (0.25 s).
			transform.position = Vector3.Lerp(currentPosition, targetPosition, progressOnMove);
			if (progressOnMove >= 1f)
			{
				// Set 'move' to false when the player has reached its destination (progress has reached 1).
				move = false;
				// Completion checks run only once the player rests on the new tile.
				LevelSelection.Instance.CheckLevelComplition();
				LevelSelection.Instance.StrsLvlCmpCheck();
				progressOnMove = 0f;
			}
		}
		else // Otherwise call MoveDirection if a translator has set a direction.
		{
			//calls translator
			if (directionTranslator)
			{
				// A translator move skips the move counters, the sounds and the UndoList push that
				// input moves get.
				MoveDirection(moveDirection);
				move = true;
				directionTranslator = false;
			}

		}
		
		// progressOnMove is 0 between moves, so idle time builds up; every 5 idle seconds it
		// prints and restarts from 0.
		if(progressOnMove<=0f)//Idle timer while the player is not moving
		{
		BlockTimeCount += Time.deltaTime;
			if(BlockTimeCount>=5f)
			{
				print("Game Over");
				BlockTimeCount = 0;
			}
		}
	}

	// Used for changing the direction on translators
	public void MoveDirection(Direction direction)
	{
		// This function works through moving in the correct direction on the level grid, using the tile size multiplied by
		// the correct direction change multiplier for each cardinal direction.
		switch (direction)
		{
			// Each case re-reads the current transform position, so the lerp starts from wherever
			// the player now stands.
			case Direction.Up:

				currentPosition = transform.position;
				targetPosition = currentPosition + Vector3.up * moveDistance;
			
				break;

			case Direction.Down:

				currentPosition = transform.position;
				targetPosition = currentPosition + Vector3.down * moveDistance;
				
				break;

			case Direction.Left:

				currentPosition = transform.position;
				targetPosition = currentPosition + Vector3.left * moveDistance;
				
				break;

			case Direction.Right:

				currentPosition = transform.position;
				targetPosition = currentPosition + Vector3.right * moveDistance;
				
				break;
		}
	}

    /// <summary>
    /// A direction counts as blocked only when the 1.2-unit ray hits a Wall or Teleport collider
    /// not tagged Boundaries. A Boundaries hit, or no hit at all, leaves that direction open.
    /// </summary>
    void DetectBlocks() //Detects boundaries for blocks & restricts the player
    {

        //For Top Ray
        hitTop = Physics2D.Raycast(transform.position, Vector2.up, 1.2f, Layer);
        if (hitTop.collider != null)
        {
            // For example, a Wall-layer collider 1 unit above tagged anything other than
            // Boundaries sets canMoveUp to false.
            if (hitTop.collider.tag == "Boundaries")
            {
                canMoveUp = true;
            }
            else
            {
                canMoveUp = false;
            }
        }
        else
        {
            canMoveUp = true;
        }


        //For Down Ray
        hitDown = Physics2D.Raycast(transform.position, Vector2.down, 1.2f, Layer);
        if (hitDown.collider != null)
        {
            if (hitDown.collider.tag == "Boundaries")
            {
                canMoveDown = true;
            }
            else
            {
                canMoveDown = false;
            }
        }
        else
        {
            canMoveDown = true;
        }

        //LeftRay
        hitLeft = Physics2D.Raycast(transform.position, Vector2.left, 1.2f, Layer);
        if (hitLeft.collider != null)
        {
            if (hitLeft.collider.tag == "Boundaries")
            {
                canMoveLeft = true;
            }
            else
            {
                canMoveLeft = false;
            }
        }
        else
        {
            canMoveLeft = true;
        }


        //For RightRay
        hitRight = Physics2D.Raycast(transform.position, Vector2.right, 1.2f, Layer);
        if (hitRight.collider != null)
        {
            if (hitRight.collider.tag == "Boundaries")
            {
                canMoveRight = true;
            }
            else
            {
                canMoveRight = false;
            }
        }
        else
        {
            canMoveRight = true;
        }
        // Draws the same four rays for debugging.
        DebugRayCast();
    }

    void DebugRayCast() //To display Outlines Around Player
    {

        Debug.DrawRay(transform.position, Vector2.up * 1.2f, Color.green);
        Debug.DrawRay(transform.position, Vector2.down * 1.2f, Color.green);
        Debug.DrawRay(transform.position, Vector2.left * 1.2f, Color.green);
        Debug.DrawRay(transform.position, Vector2.right * 1.2f, Color.green);
    }
}

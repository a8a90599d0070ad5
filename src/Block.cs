/*
 * A board tile that is red when tinted and white otherwise, taking its starting colour from
 * editorControl in Start and again in AfterRestart. When Player or HintPlayer enters while
 * CircleController.dntCollideOnGameStart is set, tinted flips at once and TintDelayCou plays the
 * matching transition 0.3 seconds later. OnTriggerEnter2D and OnTriggerExit2D keep PlyrHittedBool
 * true only while a player overlaps the tile, and a real Player also records this tile as its
 * PlayerOnTile. ChangeDirection turns the transition sprites to face the player's side.
 */
using UnityEngine;
using System.Collections;

public class Block : MonoBehaviour {

	/// <summary>
	/// tinted true means the red sprite; PlyrHittedBool tracks whether a Player or HintPlayer is
	/// currently on the tile.
	/// </summary>
	public bool tinted, PlyrHittedBool, DynamicTile, IsDynamicTile;

	/// <summary>
	/// ChangeColor sets this to 0 and Update raises it by 2 per second until it reaches 1, which
	/// takes about half a second.
	/// </summary>
	float lerpProgress;

	private SpriteRenderer spriteRenderer;

    public Animator animator;


    bool once;
    Transform player;

    public GameObject spriteAnimWToR;
    public GameObject spriteAnimRToW;
    public EditorControl editorControl;
    public Sprite redSprite, whiteSprite;
    void Start() {

        spriteAnimRToW.SetActive(false);
        spriteAnimWToR.SetActive(false);

        spriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();

       

        // The colour is re-read from editorControl on each start or restart, so flips made in play
        // don't persist.
        tinted = editorControl.tinted;
        animator.SetTrigger("Enter");


	      if (tinted) {
			spriteRenderer.sprite = redSprite;
	      }

	      else {
			spriteRenderer.sprite = whiteSprite;
	      }

        lerpProgress = 1;
    }

    public void AfterRestart()
    {
        spriteAnimRToW.SetActive(false);
        spriteAnimWToR.SetActive(false);

        // Clearing PlyrHittedBool here means a contact from the previous run still counts as off.
        tinted = editorControl.tinted;

        PlyrHittedBool = false;
        if (tinted)
        {
            spriteRenderer.sprite = redSprite;
        }

        else
        {
            spriteRenderer.sprite = whiteSprite;
        }

        lerpProgress = 1;
    }

    private void OnTriggerEnter2D(Collider2D obj) {

		       

        if (obj.CompareTag("Anim"))
        {
            animator.SetTrigger("Enter");

        }

		if (obj.CompareTag("Player") || obj.CompareTag("HintPlayer")) {
			// Without this flag the player only marks the tile as hit and its colour stays the
			// same.
			if (CircleController.dntCollideOnGameStart){
				// tinted changes now, but the visible transition waits for the coroutine's 0.3
				// second delay.
				tinted = !tinted;
				StartCoroutine (TintDelayCou ());
				GooglePlay.instance.SubmitIncrementAchievement(IncrAchievement.LeapOfFaith);


			}
		}

		if (obj.CompareTag ("Player") || obj.CompareTag ("HintPlayer")) {
			PlyrHittedBool = true;
		}
		// Only the real player, not the hint player, is recorded as standing on this tile.
		if (obj.CompareTag ("Player")) obj.GetComponent<CircleController>().PlayerOnTile = gameObject;
		}

		IEnumerator TintDelayCou()
		{
		yield return new WaitForSeconds (0.3f);
		ChangeColor ();
		if (tinted == false) {
			// Turning the child off and back on re-runs its OnEnable; child 0 is used when the
			// tile turns white and child 1 when it turns red. This is skipped when
			// HintBtnDblCheckBool is true.
			if (HUD.Instance.HintBtnDblCheckBool == false) {

				LevelSelection.Instance.Player.transform.GetChild(0).gameObject.SetActive(false);
				LevelSelection.Instance.Player.transform.GetChild(0).gameObject.SetActive(true);



			}
		}
		if (tinted == true) {
			if (HUD.Instance.HintBtnDblCheckBool == false) {
				LevelSelection.Instance.Player.transform.GetChild(1).gameObject.SetActive(false);

				LevelSelection.Instance.Player.transform.GetChild(1).gameObject.SetActive(true);



			}

		}
		}
    private void OnTriggerExit2D(Collider2D obj)
    {

        {
            if (obj.CompareTag("Player") || obj.CompareTag("HintPlayer"))
            {
                PlyrHittedBool = false;
            }
        }
    }



    // Update is called once per frame
    void Update()
    {

        if (lerpProgress < 1)
        {
            lerpProgress += Time.deltaTime * 2;
        }

    }



    /// <summary>
    /// Only the overlay objects change here: red shows spriteAnimWToR with the red sprite, and
    /// white shows spriteAnimRToW. spriteRenderer.sprite stays as it was.
    /// </summary>
    public void ChangeColor()
    {
        lerpProgress = 0f;
        if (tinted == true)
        {
          spriteAnimRToW.SetActive(false);
          spriteAnimWToR.transform.GetComponent<SpriteRenderer>().sprite = redSprite;
          spriteAnimWToR.SetActive(true);

        }
        else if (tinted == false)
        {
            spriteAnimRToW.SetActive(true);
            spriteAnimWToR.SetActive(false);
        }
    }

    Vector3 playerOffset;


    private void ChangeDirection() 
    {
      

        // Exact equality means a rotation is applied only when the player is exactly one unit from
        // the tile's parent along one axis. Left, up, right and down give 270, 180, 90 and 0
        // degrees.
        playerOffset = player.position - transform.parent.position;
    

        if (playerOffset == Vector3.left)
        {
            // The rotation is left alone while the overlay's transition clip is playing, so a turn
            // never lands mid-animation.
            if (!spriteAnimRToW.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Black-to-White_"))
            {
                spriteAnimRToW.transform.eulerAngles = new Vector3(0, 0, 270);
            }
        }
            if (playerOffset == Vector3.left)
            {
                if (!spriteAnimWToR.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("White-to-Black_"))
                {
                    spriteAnimWToR.transform.eulerAngles = new Vector3(0, 0, 270);
                }
            }

        if (playerOffset == Vector3.up)
        {
            if (!spriteAnimRToW.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Black-to-White_"))
            {
                spriteAnimRToW.transform.eulerAngles = new Vector3(0, 0, 180);
            }
        }
            if (playerOffset == Vector3.up)
            {
                if (!spriteAnimWToR.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("White-to-Black_"))
                {
                    spriteAnimWToR.transform.eulerAngles = new Vector3(0, 0, 180);
                }
            }

        if (playerOffset == Vector3.right)
        {
            if (!spriteAnimRToW.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Black-to-White_"))
            {
                spriteAnimRToW.transform.eulerAngles = new Vector3(0, 0, 90);
            }
        }
            if (playerOffset == Vector3.right)
            {
                if (!spriteAnimWToR.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("White-to-Black_"))
                {
                    spriteAnimWToR.transform.eulerAngles = new Vector3(0, 0, 90);
                }

            }

        if (playerOffset == Vector3.down)
        {
            if (!spriteAnimRToW.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Black-to-White_"))
            {
                spriteAnimRToW.transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }
            if (playerOffset == Vector3.down)
            {
                if (!spriteAnimWToR.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("White-to-Black_"))
                {
                    spriteAnimWToR.transform.eulerAngles = new Vector3(0, 0, 0);
                }
            }
    


    }
}

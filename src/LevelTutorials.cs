/*
 * Runs a scripted first-level tutorial as a step counter driven by two inputs: Ok handles the
 * waiting steps, and Level1Tutorial reads arrow keys or swipes each frame for the move steps. Each
 * step change swaps the dialog line, shows or hides the button, fires a hand animation trigger and
 * calls CanMoveOnlyOn so the player's direction flags allow just the next expected move.
 */
using UnityEngine.UI;
using UnityEngine;

public class LevelTutorials : MonoBehaviour
{
    public string[] dialog;
    [Header("Components")]
    public GameObject tutorialCanvas;
    public GameObject tutButton;
    public Text tutText;
    public CircleController player;
    public LevelSelection levelSelection;
    public Animator handAnim;

    /// <summary>
    /// Tutorial progress: steps 1, 3 and 6 wait for Ok; steps 2, 4, 7 and 8 wait for a move; step 9
    /// means finished, since no branch handles it.
    /// </summary>
    public int step;

    private void OnEnable()
    {
        // Each enable restarts at step 1 with every direction locked until Ok is pressed.
        step = 1;
        tutText.text = dialog[1];
        tutorialCanvas.SetActive(true);
        tutButton.SetActive(true);
        CanMoveOnlyOn(false,false,false,false);
    }

    private void Update()
    {
        // The tutorial runs only while the level is unfinished and FxdMvesCount is above zero;
        // otherwise the canvas is hidden, and the activeInHierarchy check means SetActive is
        // called just once.
        if (!levelSelection.LvlCmpltd && levelSelection.FxdMvesCount > 0)
        {
            Level1Tutorial();
        }
        else
        {
            if (tutorialCanvas.activeInHierarchy == true)
            {
                tutorialCanvas.SetActive(false);
            }
        }
    }

    public void Level1Tutorial()
    {
        if (step == 2)
        {

            if (Input.GetKeyDown(KeyCode.LeftArrow) || SwipeControls.swipeDirection == SwipeDirection.Left)
            {
                // isLeft is the flag CanMoveOnlyOn set, so the key counts only when the current
                // step has unlocked a left move.
                if (player.isLeft == true)
                {// left
                    tutText.text = dialog[3];
                    CanMoveOnlyOn(false, false, false, false);
                    tutButton.SetActive(true);
                    handAnim.SetTrigger("Idle");
                    step++;
                }
            }
        }
        if (step ==7)
        {
            if(Input.GetKeyDown(KeyCode.LeftArrow) || SwipeControls.swipeDirection == SwipeDirection.Left)
            {
                if (player.isLeft == true)
                {
                    tutText.text = dialog[2];
                    CanMoveOnlyOn(true, false, false, false);
                    tutButton.SetActive(false);
                    handAnim.SetTrigger("IsRight");
                    step++;
                }
            }
        }
        if(Input.GetKeyDown(KeyCode.DownArrow)|| SwipeControls.swipeDirection == SwipeDirection.Down)
        {
            if (player.isDown == true)
            {
                // A down move at step 4 runs both blocks in the same call: step becomes 5, the
                // next check then matches, and step ends at 6 with dialog[5] shown, waiting for
                // Ok.
                if (step == 4)
                {
                    tutText.text = dialog[5];
                    CanMoveOnlyOn(false, false, false, false);
                    tutButton.SetActive(true);
                    handAnim.SetTrigger("Idle");
                    step++;
                }
                if (step == 5)
                {
                    tutText.text = dialog[5];
                    CanMoveOnlyOn(false, false, false, false);
                    tutButton.SetActive(true);
                    handAnim.SetTrigger("Idle");
                    step++;
                }
            }
        }
        if(Input.GetKeyDown(KeyCode.RightArrow)|| SwipeControls.swipeDirection == SwipeDirection.Right)
        {
            
            // A right move at step 8 hides the whole canvas and leaves step at 9, where no branch
            // or Ok case applies.
            if (player.isRight == true && step == 8)
            {
                tutText.text = dialog[5];
                CanMoveOnlyOn(false, false, false, false);
                tutButton.SetActive(false);
                tutorialCanvas.SetActive(false);
                handAnim.SetTrigger("Idle");
                step++;
            }
        }
    }

    /// <summary>
    /// Only the waiting steps 1, 3 and 6 advance, each unlocking one direction and hiding the
    /// button; a call at any other step does nothing.
    /// </summary>
    public void Ok()
    {
        switch (step)
        {
            case 1:
                tutText.text = dialog[2];
                CanMoveOnlyOn(false, true, false, false);
                tutButton.SetActive(false);
                handAnim.SetTrigger("IsLeft");
                step++;
                break;

            case 3:
                tutText.text = dialog[4];
                CanMoveOnlyOn(false, false, false, true);
                tutButton.SetActive(false);
                handAnim.SetTrigger("IsDown");
                step++;
                break;

            case 6:
                tutText.text = dialog[2];
                CanMoveOnlyOn(false, true, false, false);
                tutButton.SetActive(false);
                handAnim.SetTrigger("IsLeft");
                step++;
                break;
        }
    }

    /// <summary>
    /// All four flags are overwritten together, so any direction not passed as true is locked.
    /// </summary>
    public void CanMoveOnlyOn(bool right, bool left, bool up, bool down)
    {
        player.isRight = right;
        player.isLeft = left;
        player.isUp = up;
        player.isDown = down;
    }

}

/*
 * Plays a hint by moving a marker through TargetPos, one step per tap, while the real player is
 * hidden. OnEnable clears LevelSelection's Timerbool, shows 00:00, and prepares the level's
 * translators and tinted tiles. Update advances count and eases toward that target, and trigger
 * hits can also advance count. A tap at the last target, or a call to DeactivateHint, restores the
 * player, HUD and retry state and then disables this object.
 */
using UnityEngine;
using System.Collections;

public class HintMovement : MonoBehaviour 
{
    public GameObject[] TargetPos;
    public int count;
    public bool HintPressed;
    public Sprite MovingSprite;
    public DirectionTranslator[] Translators;
    public HintDynamicTile[] Dynamictile;

    void OnEnable()
    {

        LevelSelection.Instance.Timerbool = false;
        LevelSelection.Instance.TimerText.text = "00:00";
        transform.position = TargetPos[0].transform.position;

        // Only translators and tiles under the current level, Level[Lno], are touched.
        Translators = LevelSelection.Instance.Level[LevelSelection.Instance.Lno].GetComponentsInChildren<DirectionTranslator>();
        LevelSelection.Instance.Player.SetActive(false);

        for(int i=0;i<Translators.Length;i++)
        {
            // Points each translator's easing target at the z angle of child 1 of its sibling
            // named Translator.
            Translators[i].targetAngle = Translators[i].transform.parent.FindChild("Translator").GetChild(1).transform.eulerAngles.z;
        }

        Dynamictile = LevelSelection.Instance.Level[LevelSelection.Instance.Lno].GetComponentsInChildren<HintDynamicTile>();
        for(int i=0;i<Dynamictile.Length;i++)
        {
            // Marks the Block on the tile's parent's first child as tinted and recolors it.
            Dynamictile[i].transform.parent.transform.GetChild(0).GetComponent<Block>().tinted = true;
            Dynamictile[i].transform.parent.transform.GetChild(0).GetComponent<Block>().ChangeColor();
        }

    }
    void Start()
    {
       
	}

    IEnumerator PlyrWaitCou()
    {
        // After a 0.3 s pause, steps to the next target without a tap.
        yield return new WaitForSeconds(0.3f);
        count++;
    }
    public void DeactivateHint()
    {
        CircleController.Instance.move = false;
        count = 0;
        CircleController.dntCollideOnGameStart = false;
        HUD.Instance.HintBtnDblCheckBool = false;
        LevelSelection.Instance.Player.GetComponent<CircleController>().enabled = true;
        LevelSelection.Instance.Player.GetComponent<SwipeControls>().enabled = true;
        CircleController.dntCollideOnGameStart = false;
        HUD.Instance.DullObj.SetActive(false);
        HUD.Instance.HintGamebool = false;
        HUD.Instance.Retry_Inplay();
        HUD.Instance.GamePlayPanel.GetComponent<Canvas>().sortingOrder = 1;
        LevelSelection.Instance.Player.SetActive(true);
        gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.name == "Translator")
        {
            StartCoroutine(PlyrWaitCou());
        }
        if(obj.CompareTag("Boundaries"))
        {
            // Skips one target and jumps straight to the next, e.g. count 3 goes to 5. TargetPos
            // must hold that index, or this throws.
            count += 2;
            transform.position = TargetPos[count].transform.position;
        }
    }
	void Update () 
    {
        // Taps are ignored while the marker is still moving, because HintPressed clears only on
        // arrival.
        if (Input.GetMouseButtonDown(0) && !HintPressed)
        {
            HintPressed = true;
            if (count < TargetPos.Length-1)
            {
                count++;
                if(count == 1)
                {
                    // Leaving the first target sets CircleController's static
                    // dntCollideOnGameStart, which the teardown clears again.
                    CircleController.dntCollideOnGameStart = true;
                }
            }
            else
            {
                CircleController.Instance.move = false;
                count = 0;
                CircleController.dntCollideOnGameStart = false;
                HUD.Instance.HintBtnDblCheckBool = false;
                LevelSelection.Instance.Player.GetComponent<CircleController>().enabled = true;
                LevelSelection.Instance.Player.GetComponent<SwipeControls>().enabled = true;
                CircleController.dntCollideOnGameStart = false;
                HUD.Instance.DullObj.SetActive(false);
                HUD.Instance.HintGamebool = false;
                HUD.Instance.Retry_Inplay();
                HUD.Instance.GamePlayPanel.GetComponent<Canvas>().sortingOrder = 1;
                LevelSelection.Instance.Player.SetActive(true);
                gameObject.SetActive(false);
            }
        }
        if (HintPressed)
        {
            // Each frame covers 5·deltaTime of the remaining gap, about 8% at 60 fps, so the
            // marker slows near the target and counts as arrived within 0.05.
            transform.position = Vector3.Lerp(transform.position, TargetPos[count].transform.position, 5 * Time.deltaTime);
            if (Vector2.Distance((transform.position), TargetPos[count].transform.position) <= 0.05f)
            {
                HintPressed = false;
            }
        }
       
	}
}

/*
 * Drives two timed level hazards with Unity's InvokeRepeating: it toggles four laser objects, and
 * it walks a "moving" tint back and forth along a row of tiles. OnEnable resets state and starts
 * the schedules, while OnDisable and AfterDisable cancel them. MovingBlock advances CurrentTile
 * one step per call, tinting the new tile and restoring the one it left, and bounces between the
 * ends using ConBool as the direction. Update pauses the walk while the player stands on the
 * tinted tile, resumes it once they leave, and stops it when a move touches an untinted dynamic
 * tile. Each tile's Block sits on child 0 of its MovingObj entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpsFunc : MonoBehaviour {

   /// <summary>
   /// LaserObj needs at least four entries. Each MovingObj entry needs a Block on child 0 and a
   /// SpriteRenderer on that child's child 1.
   /// </summary>
   public GameObject[] LaserObj, MovingObj;
    public bool MovingBool;
    /// <summary>
    /// ConBool true means the walk is heading back toward index 0. InvokeBool means it is paused
    /// for the player, and IsMovingBool means it is stopped until the next OnEnable.
    /// </summary>
    public bool LaserBool, ConBool, InvokeBool, IsMovingBool, TutorialMvmnt;
    /// <summary>
    /// CurrentTile is the walk position, starting at RefTile. Chek_I is the tile that caused a
    /// pause, and i is a field reused as Update's loop counter.
    /// </summary>
    public int NumTiles, CurrentTile, Chek_I, i, RefTile;
    /// <summary>
    /// Start delay and repeat period, in seconds, passed to InvokeRepeating for MovingBlock.
    /// </summary>
    public float StrtTime, RepeatTime;
    public Sprite MovingSprite, DefaultSprite;

    void Start () {



    
}

 /// <summary>
 /// Flips each laser's active state, so on, on, off, off becomes off, off, on, on.
 /// </summary>
 public void Switching()
    {
        for (int i = 0; i < 4; i++)
        {
            LaserObj[i].gameObject.SetActive(!LaserObj[i].gameObject.activeInHierarchy);
        }
    }

    /// <summary>
    /// Resets pause and direction state and puts the walk back at RefTile before restarting the
    /// schedules.
    /// </summary>
    private void OnEnable()
    {
        InvokeBool = false;
        ConBool = false;
        CurrentTile = RefTile;
        EnablingInvoke();
        IsMovingBool = false;
        LevelSelection.Instance.IsmovingCheck = false;
    }

    public void EnablingInvoke()
    {
        if (LaserBool)
        {
            // First toggle after 2 seconds, then one each second.
            InvokeRepeating("Switching", 2, 1);
        }
        // When the HUD flag is set, the walk is not started here.
        if (!HUD.Instance.HintBtnDblCheckBool && MovingBool )
        {
            SwitchMovingTile();
            
        }
    }

	public void SwitchMovingTile() //Comes from HUD on DecisionPanel.
    {
        
        InvokeRepeating("MovingBlock", StrtTime, RepeatTime);
    }

    /// <summary>
    /// Cancelling here keeps a later OnEnable from stacking a second schedule on top of a running
    /// one.
    /// </summary>
    public void OnDisable()
    {
        
        CancelInvoke("Switching");
        CancelInvoke("MovingBlock");
    }

    /// <summary>
    /// Stops both schedules and leaves the lasers in a fixed layout: entries 0 and 1 off, entries 2
    /// and 3 on.
    /// </summary>
    public void AfterDisable()
    {
        CancelInvoke("Switching");
        CancelInvoke("MovingBlock");
        for (int i = 0; i < 4; i++)
        {
            if (i == 0 || i == 1)
            {
                LaserObj[i].gameObject.SetActive(false);

            }
            else
            {
                LaserObj[i].gameObject.SetActive(true);
            }
        }
    }
    // Update is called once per frame
    void Update () {
        //To Exclude Dynamic Tile PowerUps in Tutorial
        if (TutorialMvmnt)
        {
            // In the tutorial, the walk stops for good as soon as tile 3 becomes dynamic.
            if (MovingObj[3].transform.GetChild(0).GetComponent<Block>().DynamicTile)
            {
                CancelInvoke("MovingBlock");
                TutorialMvmnt = false;
            }
            
        }

        if (!IsMovingBool)
        {
            if (!InvokeBool)
            {
                // The first tile the player is on that is tinted and dynamic pauses the walk;
                // Chek_I keeps its index for the resume check.
                for (i = 0; i < NumTiles; i++)
                {
                    Chek_I = i;
                    if (MovingObj[i].transform.GetChild(0).GetComponent<Block>().PlyrHittedBool && MovingObj[i].transform.GetChild(0).GetComponent<Block>().tinted && MovingObj[i].transform.GetChild(0).GetComponent<Block>().DynamicTile)
                    {
                        CancelInvoke("MovingBlock");
                        InvokeBool = true;
                        break;
                    }
                }
            }
            else
            {                
                // Resumes once that tile no longer reports a player while still tinted and
                // dynamic. SwitchMovingTile restarts the schedule with the StrtTime delay.
                if (!MovingObj[Chek_I].transform.GetChild(0).GetComponent<Block>().PlyrHittedBool && MovingObj[Chek_I].transform.GetChild(0).GetComponent<Block>().tinted && MovingObj[Chek_I].transform.GetChild(0).GetComponent<Block>().DynamicTile)
                {
                    SwitchMovingTile();
                    InvokeBool = false;
                }
            }
        }


        // During a player move, touching a dynamic tile that is not tinted clears its
        // IsDynamicTile, cancels the walk and sets IsMovingBool, which disables the pause logic
        // above.
        if (CircleController.Instance.move)
        {
            for (int j = 0; j < MovingObj.Length; j++)
            {
                if (MovingObj[j].transform.GetChild(0).GetComponent<Block>().PlyrHittedBool && !MovingObj[j].transform.GetChild(0).GetComponent<Block>().tinted && MovingObj[j].transform.GetChild(0).GetComponent<Block>().DynamicTile)
                {
                    MovingObj[j].transform.GetChild(0).GetComponent<Block>().IsDynamicTile = false;
                    print("Hitted Dynamic Tile");
                 
                    CancelInvoke("MovingBlock");
                    IsMovingBool = true;
                }
            }
        }
    }

    /// <summary>
    /// Trace with NumTiles 3 from 0: calls tint tiles 0, 1, 2; at 3 the walk flips ConBool and
    /// steps back to 2, then goes 1, 0; at 0 it flips forward again, giving 0, 1, 2, 1, 0, 1, 2.
    /// </summary>
    public void MovingBlock()
    {
        if (CurrentTile < NumTiles && !ConBool)
        {
            MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().IsDynamicTile = true;
            // Only a tile not already tinted is marked DynamicTile and given the moving sprite, so
            // a tile tinted by other means keeps its state.
            if (!MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().tinted)
            {
                MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().tinted = true;
                MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().DynamicTile = true;
                MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().ChangeColor();
                MovingObj[CurrentTile].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sprite = MovingSprite;
            }
            if (CurrentTile >= 1)
            {
                // The tile left behind is restored only if the walk had made it dynamic.
                if (MovingObj[CurrentTile - 1].transform.GetChild(0).GetComponent<Block>().DynamicTile)
                {
                    MovingObj[CurrentTile - 1].transform.GetChild(0).GetComponent<Block>().tinted = false;
                    MovingObj[CurrentTile - 1].transform.GetChild(0).GetComponent<Block>().ChangeColor();
                    MovingObj[CurrentTile - 1].transform.GetChild(0).GetComponent<Block>().DynamicTile = false;
                    MovingObj[CurrentTile - 1].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sprite = DefaultSprite;
                }

                MovingObj[CurrentTile - 1].transform.GetChild(0).GetComponent<Block>().IsDynamicTile = false;
            }
            CurrentTile++;
            // Reaching the end reverses direction and pulls the index back to the last valid tile.
            if (CurrentTile == NumTiles)
            {
                ConBool = true;
                CurrentTile--;
            }


        }
        else
        {
            // On the backward leg, the index moves first, then the tile just left at CurrentTile +
            // 1 is restored.
            CurrentTile--;
            MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().IsDynamicTile = true;
            if (!MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().tinted)
            {
                MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().tinted = true;
                MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().DynamicTile = true;
                MovingObj[CurrentTile].transform.GetChild(0).GetComponent<Block>().ChangeColor();
                MovingObj[CurrentTile].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sprite = MovingSprite;
            }
            if (CurrentTile <NumTiles-1)
            {
                if( MovingObj[CurrentTile + 1].transform.GetChild(0).GetComponent<Block>().DynamicTile)
                {
                    MovingObj[CurrentTile + 1].transform.GetChild(0).GetComponent<Block>().tinted = false;
                    MovingObj[CurrentTile + 1].transform.GetChild(0).GetComponent<Block>().ChangeColor();
                    MovingObj[CurrentTile + 1].transform.GetChild(0).GetComponent<Block>().DynamicTile = false;
                    MovingObj[CurrentTile + 1].transform.GetChild(0).GetChild(1).GetComponent<SpriteRenderer>().sprite = DefaultSprite;
                }

                MovingObj[CurrentTile + 1].transform.GetChild(0).GetComponent<Block>().IsDynamicTile = false;
            }

            // At index 0 the walk turns forward, and the index is pushed to 1 so the next forward
            // call starts there.
            if (CurrentTile<=0)
            {
                ConBool = false;
                CurrentTile++;
            }

        }
    }

}

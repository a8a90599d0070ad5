/*
 * Runs the scripted tutorials for levels 1, 9, 21, 51, 81 and 111, and picks the script from
 * LevelSelection.Instance.Lno. OnEnable shows the level's hint objects and resets the swipe state.
 * Each frame, Update copies the tutorial animator's PlayerLeft/Right/Up/Down state into the
 * matching CircleController direction flag, so a swipe only counts in the hinted direction, and
 * then calls that level's step method. The step methods read the shared stage counter count, which
 * ResetControls increments. On a matching stage or swipe they set the next Level1_Text line, fire
 * animator triggers and usually start ResetControls again. Levels 9, 21, 51, 81 and 111 end with a
 * call to PlayerController.PlrRestrictions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Tut_Swipe_Interface : MonoBehaviour
{

	/// <summary>
	/// The Move methods set its isLeft/isRight/isUp/isDown flags and ResetControls clears them. The
	/// step methods read a set flag as "this direction's hint is showing".
	/// </summary>
	public CircleController PlayerController;
	/// <summary>
	/// Level 21 uses entries 0 and 1, so this array needs at least two entries for that level.
	/// </summary>
	public DirectionTranslator[] Translator;
	public PowerUpsFunc LaserAndMovingTile;
	public Animator Tut_Controller,TextFading;
	/// <summary>
	/// Script lines indexed by stage. Level 1 reads up to index 6, so it needs seven entries; level
	/// 21 needs six, levels 81 and 111 five, and levels 9 and 51 three.
	/// </summary>
	public string[] Level1_Text;
	public TextMesh TextToDisplay;
	/// <summary>
	/// Holds the line waiting to be shown. The step methods copy it into TextToDisplay, and
	/// comparing it with Level1_Text entries keeps a stage from firing twice.
	/// </summary>
	string SendToTxtMesh;
	/// <summary>
	/// Stage counter for the script. OnEnable sets it to zero and each completed ResetControls adds
	/// one. Stage checks test for equality.
	/// </summary>
	public int count;
    public float TimeForcount;
    public GameObject LitTilePart, BlockPart, Text_Part;
    public GameObject TransObj;
    public GameObject Teleport_Tut;
    public GameObject Laser_Tut;
    public GameObject Tile_Tut;
    public bool OnceRay;
    /// <summary>
    /// Set while a step waits for a swipe, so the block that set it does not fire again. The
    /// awaited swipe or OnEnable clears it.
    /// </summary>
    bool awaitingSwipe;
    public bool once;
    public Vector3 tapDistance;
    /// <summary>
    /// The ResetControls started here yields before it increments, so it finishes 0.05 s later,
    /// after count = 0 below, and count reads 1 by then.
    /// </summary>
    void OnEnable()
	{
        StartCoroutine("ResetControls");
		GetComponent<Animator>().enabled = true;
        if (LevelSelection.Instance.Lno == 1)
        {
            Tut_Controller.SetTrigger("IsTap");
            LitTilePart.SetActive(true);
            BlockPart.SetActive(false);
        }
        if (LevelSelection.Instance.Lno == 9)
        {
            Tut_Controller.SetTrigger("IsTap");
            BlockPart.SetActive(true);
           
            TransObj.SetActive(true);
        }
        if(LevelSelection.Instance.Lno == 21)
        {
            TransObj.SetActive(true);

            Translator[0].EnablingTrans = true;
            Translator[1].EnablingTrans = true;
            BlockPart.SetActive(false);
            Tut_Controller.SetTrigger("IsTap");
            
        }
        if (LevelSelection.Instance.Lno == 51)
        {
            Tut_Controller.SetTrigger("IsTap");
            Teleport_Tut.SetActive(true);
        }
        if (LevelSelection.Instance.Lno == 81)
        {
            Tut_Controller.SetTrigger("IsTap");
            Laser_Tut.SetActive(true);
        }
        if (LevelSelection.Instance.Lno == 111)
        {
            Tut_Controller.SetTrigger("IsTap");
            Tile_Tut.SetActive(true);
        }
        // Common reset for every level: clears swipe input, sets the first line as pending,
        // returns to stage 0 and clears the waiting and OnceRay flags.
        PlayerController.ResetSwipe = true;
        SwipeControls.SwipeReset();
             SendToTxtMesh = Level1_Text[0];
        awaitingSwipe = false;
        OnceRay = false;
        count = 0;
		  
    }
    
    /// <summary>
    /// Start runs after the first OnEnable, so for the first enabling it repeats the pending-text
    /// and OnceRay reset.
    /// </summary>
    void Start()
    {
     
            SendToTxtMesh = Level1_Text[0];
        OnceRay = false;
    }
    /// <summary>
    /// Fires the text-box fade; steps call it whenever they change the line.
    /// </summary>
    void ChangeTextBoxFading()
    {
		TextFading.SetTrigger("Own");

    }
    /// <summary>
    /// The state checks come first, so the flags are current when the step method reads them in the
    /// same frame. While the animator stays in PlayerLeft, isLeft is set again on the frame after
    /// ResetControls clears it.
    /// </summary>
    void Update()
    {
		if (Tut_Controller.GetCurrentAnimatorStateInfo(0).IsName("PlayerLeft"))
        {
            if (!PlayerController.isLeft)
            {
                MoveLeft();
            }
        }
		if (Tut_Controller.GetCurrentAnimatorStateInfo(0).IsName("PlayerRight"))
		{
			if (!PlayerController.isRight)
			{
				MoveRight();
			}
		}
		if (Tut_Controller.GetCurrentAnimatorStateInfo(0).IsName("PlayerUp"))
        {
            if (!PlayerController.isUp)
            {
                MoveUp();
            }
        }
		if (Tut_Controller.GetCurrentAnimatorStateInfo(0).IsName("PlayerDown"))
		{
			if (!PlayerController.isDown)
			{
				MoveDown();
			}
		}
		// This test is true unless all four flags are set, which no Move method produces. In
		// practice the step runs every frame while PlayerController is enabled.
		if (LevelSelection.Instance.Lno == 1)
        {
            if (!PlayerController.isLeft || !PlayerController.isRight || !PlayerController.isUp || !PlayerController.isDown)
            {
                if (PlayerController.enabled)
				{
                    
					Tut_Lvl_1();
                   
                    
                }
              
            }
        }
        if (LevelSelection.Instance.Lno == 9)
        {
			if (!PlayerController.isLeft || !PlayerController.isRight || !PlayerController.isUp || !PlayerController.isDown)
			{
				if (PlayerController.enabled)
				{

					Tut_Lvl_9();
				}

			}
        }
        if (LevelSelection.Instance.Lno == 21)
        {
			if (!PlayerController.isLeft || !PlayerController.isRight || !PlayerController.isUp || !PlayerController.isDown)
			{
				if (PlayerController.enabled)
				{
					Tut_Lvl_21();
				}

			}
        }
        if (LevelSelection.Instance.Lno == 51)
        {
			if (!PlayerController.isLeft || !PlayerController.isRight || !PlayerController.isUp || !PlayerController.isDown)
			{
				if (PlayerController.enabled)
				{
					Tut_Lvl_51();
				}

			}
        }
        if (LevelSelection.Instance.Lno == 81)
        {
			if (!PlayerController.isLeft || !PlayerController.isRight || !PlayerController.isUp || !PlayerController.isDown)
			{
				if (PlayerController.enabled)
				{
					Tut_Lvl_81();
				}

			}
        }
        if (LevelSelection.Instance.Lno == 111)
        {
			if (!PlayerController.isLeft || !PlayerController.isRight || !PlayerController.isUp || !PlayerController.isDown)
			{
				if (PlayerController.enabled)
				{
					Tut_Lvl_111();
				}
			}
        }
        
    }
    /// <summary>
    /// Returns the prefix of text that holds wordCount words, cut before the space that uses up the
    /// count. For "a b c" and 2, the spaces at positions 1 and 3 bring wordsLeft to 1 and then 0,
    /// so "a b" is returned. A fraction counts up, so 1.5 also gives "a b". A count of zero or less
    /// gives an empty string, and text with too few spaces is returned whole.
    /// </summary>
    string GetWords(string text, float wordCount)
    {
        float wordsLeft = wordCount;
        for (int i = 0; i < text.Length; i++)
        {

            if (text[i] == ' ')
            {
                wordsLeft--;
            }
            if (wordsLeft <= 0)
            {
                return text.Substring(0, i);
            }
        }
        return text;
    }
   /// <summary>
   /// Level 1 stages: at 2, text[1] and a left hint; a left swipe at 3 gives text[3] and a down
   /// hint; a down swipe at 4 gives text[4]; at 6, text[5] and a left hint; a left swipe at 7 gives
   /// a right hint; the right swipe ends the script with text[6].
   /// </summary>
   void Tut_Lvl_1()
	{
        TextToDisplay.text = SendToTxtMesh;
		// The text[0] check keeps this block from firing again during the 0.05 s before
		// ResetControls moves count to 3.
		if (count == 2 && SendToTxtMesh == Level1_Text[0])
		{
            
            SendToTxtMesh = Level1_Text[1];
            Tut_Controller.SetTrigger("IsLeft");
            ChangeTextBoxFading();
            
			
            StartCoroutine("ResetControls");
            SwipeControls.SwipeReset();
        }
        if (count == 6)
        {
            if (SendToTxtMesh != Level1_Text[5])
            {
                SendToTxtMesh = Level1_Text[5];
                SwipeControls.SwipeReset();
                Tut_Controller.SetTrigger("IsLeft");
                TextToDisplay.text = SendToTxtMesh;
                StartCoroutine("ResetControls");
                


            }
        }
        // Any left swipe taken while isLeft is set starts ResetControls, whatever the stage, so
        // count moves on by one. Only stages 3 and 7 also change the hint.
        if (Input.GetKeyDown(KeyCode.LeftArrow) || SwipeControls.swipeDirection == SwipeDirection.Left)
		{
            if (PlayerController.isLeft)
            {
                if (count == 3)
                {
                    Tut_Controller.SetTrigger("IsDown");
                    SendToTxtMesh = Level1_Text[3];
                    LitTilePart.SetActive(false);

                    ChangeTextBoxFading();
                    BlockPart.SetActive(false);
                 
                }
                if(count == 7)
                {
                    Tut_Controller.SetTrigger("IsRight");
                    SendToTxtMesh = Level1_Text[5];

                }
                SwipeControls.SwipeReset();
                StartCoroutine("ResetControls");
            }
            
			
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) || SwipeControls.swipeDirection == SwipeDirection.Down)
        {
            if (PlayerController.isDown)
            {
                // The text check stops a repeated down swipe from advancing count a second time at
                // stage 4.
                if (count == 4 && SendToTxtMesh != Level1_Text[4])
                {
                    SendToTxtMesh = Level1_Text[4];
                    TextToDisplay.text = SendToTxtMesh;
                    ChangeTextBoxFading();
                    Tut_Controller.SetTrigger("IsTap");
                    SwipeControls.SwipeReset();
                    OnceRay = false;
                    StartCoroutine("ResetControls");
                }
                
            }
        }
        // No ResetControls is started here, so count stays where it is after the final swipe.
        if (Input.GetKeyDown(KeyCode.RightArrow) || SwipeControls.swipeDirection == SwipeDirection.Right)
        {
            if (PlayerController.isRight)
            {
                Tut_Controller.SetTrigger("Idle");
               
                SwipeControls.SwipeReset();
                SendToTxtMesh = Level1_Text[6];

            }
        }
    }
    /// <summary>
    /// Level 9: count 2 shows text[1] and the up hint. An up swipe at 3 shows text[2] and hands
    /// control back through PlrRestrictions. awaitingSwipe stops the count-2 step from repeating while count
    /// is still 2.
    /// </summary>
    void Tut_Lvl_9()
	{
        if (count == 2)
        {
            if (SendToTxtMesh == Level1_Text[0] && !awaitingSwipe)
            {
                SendToTxtMesh = Level1_Text[1];
                Tut_Controller.SetTrigger("IsUp");
                ChangeTextBoxFading();

                SwipeControls.SwipeReset();
                StartCoroutine("ResetControls");
                awaitingSwipe = true;
                TransObj.SetActive(false);
            }
        }
     
        
        if (Input.GetKeyDown(KeyCode.UpArrow) || SwipeControls.swipeDirection == SwipeDirection.Up)
        {
            if (PlayerController.isUp)
            {
               
                if (count == 3)
                {
                    
                    Tut_Controller.SetTrigger("Idle");
                   
                    SwipeControls.SwipeReset();
                    OnceRay = false;
                    awaitingSwipe = false;
                    SendToTxtMesh = Level1_Text[2];
                    ChangeTextBoxFading();
                    BlockPart.SetActive(false);
                    PlayerController.PlrRestrictions();
                }
            }
   
            
        }
        TextToDisplay.text = SendToTxtMesh;
    }
    /// <summary>
    /// Level 21 stages: at 2, translator 0 is switched off and text[1] shows; at 3, once the z
    /// angle of translator 0's first child lies between 0 and 1.1, text[2] shows and the translator
    /// is re-enabled; at 5, an up prompt appears and BlockPart is hidden; the up swipe at 6 brings
    /// back BlockPart with text[3]; at 7, text[5] shows; at 9, once the animator has left Lvl1Anim,
    /// both translators are disabled.
    /// </summary>
    void Tut_Lvl_21()
	{
        if (count == 2 && SendToTxtMesh != Level1_Text[1])
        {
            TransObj.SetActive(false);
            Translator[0].EnablingTrans = false;
          
            SendToTxtMesh = Level1_Text[1];
            Tut_Controller.SetTrigger("IsTapping");
            StartCoroutine("ResetControls");
            SwipeControls.SwipeReset();
            ChangeTextBoxFading();
        }
        if (count == 5 && SendToTxtMesh == Level1_Text[2] && !awaitingSwipe)
        {
            Translator[0].EnablingTrans = false;
            SendToTxtMesh = Level1_Text[4];
            Tut_Controller.SetTrigger("IsUp");
            StartCoroutine("ResetControls");
            ChangeTextBoxFading();
            SwipeControls.SwipeReset();
            BlockPart.SetActive(false);
            awaitingSwipe = true;
            
        }
        if (count == 7)
        {
            if (SendToTxtMesh != Level1_Text[5] && !awaitingSwipe)
            {
                Translator[0].EnablingTrans = false;
                SendToTxtMesh = Level1_Text[5];
                SwipeControls.SwipeReset();
                StartCoroutine("ResetControls");
                ChangeTextBoxFading();
            }
        }
        // This block has no text guard, so it repeats every frame while count is 9 and the
        // animator is outside Lvl1Anim.
        if (count == 9)
        {
            if (!Tut_Controller.GetCurrentAnimatorStateInfo(0).IsName("Lvl1Anim"))
            {
                Translator[0].EnablingTrans = false;
                Translator[1].EnablingTrans = false;
                Tut_Controller.SetTrigger("Idle");
                PlayerController.PlrRestrictions();
            }
        }
        // eulerAngles.z is reported from 0 to 360, so only angles from 0 to 1.1 degrees match.
        if (Translator[0].gameObject.transform.GetChild(0).eulerAngles.z >= 0.0f && Translator[0].gameObject.transform.GetChild(0).eulerAngles.z <= 1.1f)
        {
            // EnablingTrans being false shows that stage 2 has run. Setting it true here stops a
            // repeat during the 0.05 s before count becomes 4.
            if(!Translator[0].EnablingTrans && count == 3)
			{
                SendToTxtMesh = Level1_Text[2];
                Translator[0].EnablingTrans = true;
                Tut_Controller.SetTrigger("IsTap");
                SwipeControls.SwipeReset();
                StartCoroutine("ResetControls");
                ChangeTextBoxFading();
                OnceRay = false;
            }

        }
		if (Input.GetKeyDown(KeyCode.UpArrow) || SwipeControls.swipeDirection == SwipeDirection.Up)
		{
			if (PlayerController.isUp && count == 6)
			{
				Tut_Controller.SetTrigger("IsTap");
				SwipeControls.SwipeReset();
				StartCoroutine("ResetControls");
				OnceRay = false;
				awaitingSwipe = false;
				SendToTxtMesh = Level1_Text[3];
				ChangeTextBoxFading();
				BlockPart.SetActive(true);
			}
		}
        TextToDisplay.text = SendToTxtMesh;
	}
    /// <summary>
    /// Level 51 has one prompt: stage 2 shows text[1] with an up hint and hides Teleport_Tut, and
    /// an up swipe at 3 shows text[2]. That swipe starts no ResetControls, so count stays at 3.
    /// </summary>
    void Tut_Lvl_51()
	{
        if (count == 2)
        {
            if (SendToTxtMesh == Level1_Text[0] && !awaitingSwipe)
            {
                SendToTxtMesh = Level1_Text[1];
                Tut_Controller.SetTrigger("IsUp");
                StartCoroutine("ResetControls");
                SwipeControls.SwipeReset();
                ChangeTextBoxFading();
                OnceRay = false;
                Teleport_Tut.SetActive(false);
            }
        }
		if (Input.GetKeyDown(KeyCode.UpArrow) || SwipeControls.swipeDirection == SwipeDirection.Up)
		{
			if (PlayerController.isUp && count == 3)
			{
                SendToTxtMesh = Level1_Text[2];
				Tut_Controller.SetTrigger("Idle");
				SwipeControls.SwipeReset();
                PlayerController.PlrRestrictions();

                ChangeTextBoxFading();
            }
        }
        TextToDisplay.text = SendToTxtMesh;
    }
    /// <summary>
    /// Level 81: stage 2 asks for a down swipe; the swipe at 3 calls AfterDisable and shows
    /// text[2]; stage 5 asks for a left swipe; the swipe at 6 calls EnablingInvoke and shows
    /// text[4].
    /// </summary>
    void Tut_Lvl_81()
	{
		if (count == 2)
		{
			if (SendToTxtMesh == Level1_Text[0] && !awaitingSwipe)
			{

				SendToTxtMesh = Level1_Text[1];
                Tut_Controller.SetTrigger("IsDown");
                StartCoroutine("ResetControls");
				SwipeControls.SwipeReset();
				OnceRay = false;
                ChangeTextBoxFading();
                Laser_Tut.SetActive(false);
            }
		}
        if(count == 5)
        {
            if (SendToTxtMesh == Level1_Text[2] && !awaitingSwipe)
            {
                SendToTxtMesh = Level1_Text[3];
                Tut_Controller.SetTrigger("IsLeft");
                StartCoroutine("ResetControls");
                ChangeTextBoxFading();
                SwipeControls.SwipeReset();
                OnceRay = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) || SwipeControls.swipeDirection == SwipeDirection.Down)
		{
			if (PlayerController.isDown && count == 3)
			{
                
                Tut_Controller.SetTrigger("IsTap");
				SwipeControls.SwipeReset();
                LaserAndMovingTile.AfterDisable();
                StartCoroutine("ResetControls");
                SendToTxtMesh = Level1_Text[2];
				
            }
		}
        if(Input.GetKeyDown(KeyCode.LeftArrow) || SwipeControls.swipeDirection == SwipeDirection.Left)
        {
            if(PlayerController.isLeft && count == 6)
            {
                Tut_Controller.SetTrigger("Idle");
                SwipeControls.SwipeReset();
                 
                LaserAndMovingTile.EnablingInvoke();
                PlayerController.PlrRestrictions();
                SendToTxtMesh = Level1_Text[4];
                ChangeTextBoxFading();
            }
        }
        TextToDisplay.text = SendToTxtMesh;
    }
    /// <summary>
    /// Level 111 wants three up swipes at stages 3, 4 and 5, and each starts ResetControls so count
    /// climbs to 6. The third swipe shows text[2] and sets TutorialMvmnt. Stage 6 waits until
    /// TutorialMvmnt is false before it prompts a right swipe, and that swipe at 7 shows text[4].
    /// </summary>
    void Tut_Lvl_111()
	{
        if (count == 2)
        {
            if (SendToTxtMesh == Level1_Text[0] && !awaitingSwipe)
            {
                SendToTxtMesh = Level1_Text[1];
                Tut_Controller.SetTrigger("IsUp");
                StartCoroutine("ResetControls");
                ChangeTextBoxFading();
                SwipeControls.SwipeReset();
                OnceRay = false;
                Tile_Tut.SetActive(false);
            }
        }
        if (count == 6)
        {
            if (LaserAndMovingTile.TutorialMvmnt == false && SendToTxtMesh != Level1_Text[3])
            {
                if (!awaitingSwipe)
                {
                    
                    SendToTxtMesh = Level1_Text[3];
                    Tut_Controller.SetTrigger("IsRight");
                    StartCoroutine("ResetControls");
                    SwipeControls.SwipeReset();
                    ChangeTextBoxFading();
                    awaitingSwipe = false;
                    OnceRay = false;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.UpArrow) || SwipeControls.swipeDirection == SwipeDirection.Up)
        {
            
            if (PlayerController.isUp)
            {
                if(count == 3 && SendToTxtMesh == Level1_Text[1])
                {
                    
                    StartCoroutine("ResetControls");
                    SwipeControls.SwipeReset();
                    ChangeTextBoxFading();
                    SwipeControls.swipeDirection = SwipeDirection.None;
                }
                // count only changes when ResetControls finishes 0.05 s later, so the stage-3
                // branch cannot run into this one in the same frame.
                if (count == 4)
                {
                    
                    SwipeControls.SwipeReset();
                    StartCoroutine("ResetControls");
                    ChangeTextBoxFading();
                    SwipeControls.swipeDirection = SwipeDirection.None;
                }
                if (count == 5)
				{
					
                    SendToTxtMesh = Level1_Text[2];
                   
                    LaserAndMovingTile.TutorialMvmnt = true;
                    Tut_Controller.SetTrigger("Idle");
                    SwipeControls.SwipeReset();
                    StartCoroutine("ResetControls");
                    ChangeTextBoxFading();
                    SwipeControls.swipeDirection = SwipeDirection.None;
                    OnceRay = false;
                }
            }
        } 
        if (Input.GetKeyDown(KeyCode.RightArrow) || SwipeControls.swipeDirection == SwipeDirection.Right)
        {
            if (PlayerController.isRight)
            {
                if (count == 7)
				{
                    Tut_Controller.SetTrigger("Idle");
                    SwipeControls.SwipeReset();
                    PlayerController.PlrRestrictions();
                    SendToTxtMesh = Level1_Text[4];
                    ChangeTextBoxFading();
                    awaitingSwipe = false;
                    OnceRay = false;
                }
            }
        }
        TextToDisplay.text = SendToTxtMesh;
    }
    /// <summary>
    /// Waits 0.05 s, clears all four flags and adds one to count. Two starts before the first one
    /// finishes add two.
    /// </summary>
    IEnumerator ResetControls()
    {
        yield return new WaitForSeconds(0.05f);
      PlayerController.isRight = false;
        PlayerController.isLeft = false;
        PlayerController.isUp = false;
        PlayerController.isDown = false;
		count += 1;
        
    }
	/// <summary>
	/// Each Move method sets only its own flag and clears the other three.
	/// </summary>
	public void MoveRight()
	{
		PlayerController.isRight = true;
		PlayerController.isLeft = false;
		PlayerController.isUp = false;
		PlayerController.isDown = false;
	}

	public void MoveLeft()
	{
		PlayerController.isRight = false;
		PlayerController.isLeft = true;
		PlayerController.isUp = false;
		PlayerController.isDown = false;
	}

	public void MoveUp()
	{
		PlayerController.isRight = false;
		PlayerController.isLeft = false;
		PlayerController.isUp = true;
		PlayerController.isDown = false;
	}

	public void MoveDown()
	{
		PlayerController.isRight = false;
		PlayerController.isLeft = false;
		PlayerController.isUp = false;
		PlayerController.isDown = true;
	}
}

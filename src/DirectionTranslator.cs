/*
 * Drives a tile whose arrow cycles through four directions when tapped. The arrow eases over about
 * a quarter second, and the tile turns again by itself while a wall lies ahead. Update reads
 * lerpProgress, which ChangeDirection resets, and toggles CircleController's static stop flag,
 * which each instance writes. When the player enters, the tile hides, raises its wall and hands
 * its direction to the player; AfterRestart undoes that and restores the direction set on
 * editorControl.
 */
using UnityEngine;

public class DirectionTranslator : MonoBehaviour {
    private float currentAngle;
    private int index;
    private RaycastHit2D wallHit;
    private float lerpProgress;
    private CircleController player;
    private Vector3 rayDirection;

    private Animator animator;
    private SpriteRenderer arrowSprite;
    private SpriteRenderer sprite;

    public Direction moveDirection;
    public GameObject arrow;
    public float targetAngle =90f;

    public EditorControl editorControl;
    public bool EnablingTrans;
    public bool DisableTrans;
    public Sprite ChangingSprite, DefaultSprite;

    void Start () {
        moveDirection = editorControl.moveDirection;
        // Outside level 21, taps are allowed at start. On level 21, the inspector value of
        // EnablingTrans stands.
        if (LevelSelection.Instance.Lno != 21)
        {
            EnablingTrans = false;
        }

        player = LevelSelection.Instance.Player.GetComponent<CircleController>();

        arrowSprite = arrow.GetComponent<SpriteRenderer>();
        // GetHashCode of an enum gives its underlying value, which the switches read as 0 Up, 1
        // Left, 2 Down, 3 Right.
        index = moveDirection.GetHashCode();

        animator = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        SnapArrowAngle();
    }

    public void AfterRestart()
    {
        if (LevelSelection.Instance.Lno != 21)
        {
            EnablingTrans = false;
        }
        DisableTrans = false;
        gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        editorControl.components.wall.SetActive(false);

        moveDirection = editorControl.moveDirection;
        index = moveDirection.GetHashCode();
        SnapArrowAngle();
    }

    void Update () {
        // Keeps the arrow tinted like the tile on every frame.
        arrowSprite.color = sprite.color;
        // Progress grows by 4 per second, so a turn spans about 0.25 s. LerpAngle takes the short
        // way, so Down (270) to Right (0) turns +90 rather than -270.
        lerpProgress += Time.deltaTime * 4;         
        float angle = Mathf.LerpAngle(currentAngle, targetAngle, lerpProgress);
        arrow.transform.eulerAngles = new Vector3(0,0, angle);	

        // Ball movement is held through the static flag while the arrow turns, and let go only in
        // the frame that ends this tile's turn. Once the arrow has turned, a wall ahead makes it
        // turn again, so blocked directions get skipped.
        if(lerpProgress >= 1.0f){
            DetectWall();
            if (lerpProgress - Time.deltaTime * 4 < 1.0f)
                CircleController.forceStopMovement = false;
        }else if(lerpProgress < 1.0f){
            // lerpProgress starts at 0, so right after the tile loads the flag is also held for
            // about 0.25 s with no turn shown.
            CircleController.forceStopMovement = true;
        }
        Debug.DrawRay(transform.position, rayDirection,Color.green);	
    }

    /// <summary>
    /// EnablingTrans blocks taps once the player has passed, and on level 21 when set in the
    /// inspector.
    /// </summary>
    void OnMouseUp () {
        if (EnablingTrans)
            return;
        ChangeDirection();
    }

    void ChangeDirection () {
        SoundManager.SharedInstance.PlayClip("Tints and shades_direction change", HUD.Instance.FXVolume, false);
        // Eases from the arrow's current on-screen angle, so a tap during a turn starts from where
        // the arrow is.
        currentAngle = arrow.transform.eulerAngles.z;
        lerpProgress = 0;
        // Steps to the next direction and wraps 3 to 0, e.g. Right (3) becomes Up at 90 degrees.
        index++;
        if (index == 4) {
            index = 0;
        }

        switch (index) {
            case 0:
                moveDirection = Direction.Up;
                rayDirection = Vector3.up;
                targetAngle = 90;
                break;
            case 1:
                moveDirection = Direction.Left;
                rayDirection = Vector3.left;
                targetAngle = 180;
                break;
            case 2:
                moveDirection = Direction.Down;
                rayDirection = Vector3.down;
                targetAngle = 270;
                break;
            case 3:
                moveDirection = Direction.Right;
                rayDirection = Vector3.right;
                targetAngle = 0;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Snaps the arrow with no easing and aims the wall check along it. Setting currentAngle equal
    /// to targetAngle keeps Update's lerp still.
    /// </summary>
    void SnapArrowAngle() {
        switch (index) {
            case 0:
                targetAngle = 90;
                rayDirection = Vector3.up;
                break;
            case 1:
                targetAngle = 180;
                rayDirection = Vector3.left;
                break;
            case 2:
                targetAngle = 270;
                rayDirection = Vector3.down;
                break;
            case 3:
                targetAngle = 0;
                rayDirection = Vector3.right;
                break;
            default:
                break;
        }
        currentAngle = targetAngle;
        arrow.transform.eulerAngles = new Vector3(0,0, targetAngle);
    }

    void DetectWall () {
        // Casts 1.2 units along the arrow and hits only colliders on the layer named Wall.
        wallHit = Physics2D.Raycast(transform.position, rayDirection, 1.2f, 1 << LayerMask.NameToLayer("Wall"));
        // Either flag stops the automatic turn, so a passed tile keeps the direction it handed
        // over.
        if(wallHit.collider != null&& !EnablingTrans && !DisableTrans){
            ChangeDirection();
            Debug.Log("Detect wall");
        }
    }

    void OnTriggerEnter2D (Collider2D obj) {
        if (obj.CompareTag("Anim")) {
            animator.SetTrigger("Enter");
        }
        // The player takes this tile's direction, and the tile adds one step toward the MakeWay
        // incremental achievement.
        if (obj.CompareTag("Player"))
        {
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            editorControl.components.wall.SetActive(true);
            EnablingTrans = true;
            DisableTrans = true;
            player.directionTranslator = true;
            player.moveDirection = moveDirection;
            SoundManager.SharedInstance.PlayClip("T n S reset", HUD.Instance.FXVolume, false);
            GooglePlay.instance.SubmitIncrementAchievement(IncrAchievement.MakeWay);
        }
        // The hint marker hides the tile and blocks taps, but it leaves DisableTrans clear and the
        // player untouched.
        if (obj.CompareTag("HintPlayer"))
        {
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            editorControl.components.wall.SetActive(true);
            EnablingTrans = true;

            SoundManager.SharedInstance.PlayClip("T n S reset", HUD.Instance.FXVolume, false);
        }
    }
}

/*
 * Moves the player to RefTile's position when it enters this trigger, then sends it onward in
 * Direction. The hit plays a sound and starts a short delay, after which RefTile's collider is
 * switched off and DetectPlayer relocates the player and sets the controller's move target. Update
 * turns that collider back on once the controller's progressOnMove reads zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Teleport : MonoBehaviour
{
    [SerializeField]public GameObject RefTile;
    [SerializeField] public GameObject TelPlayer;
    RaycastHit2D hit;

    public bool RayBool;
    public bool CollBool;
    public LayerMask Layer;

    public Vector3 Direction;

    private void OnEnable()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }
    private void Update()
    {
        if (RefTile.GetComponent<BoxCollider2D>().enabled != true && CircleController.Instance.progressOnMove == 0f)
        {
            RefTile.transform.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D Playerobj)
    {
        if (Playerobj.CompareTag("Player"))
        {
            SoundManager.SharedInstance.PlayClip("T n S Teleport", HUD.Instance.FXVolume);
            print("collided");
            CollBool = true;
            StartCoroutine(TelPlayerDelay());
            GooglePlay.instance.SubmitIncrementAchievement(IncrAchievement.Portalist);
        }
    }

    IEnumerator TelPlayerDelay()
    {
        yield return new WaitForSeconds(0.032f);
        // RefTile's collider goes off before the player is placed there, so the arrival does not
        // register on it.
        RefTile.transform.GetComponent<BoxCollider2D>().enabled = false;
        DetectPlayer();
    }

    public void DetectPlayer()
    {
        if (CollBool == true)
        {
            print("true");
            TelPlayer.SetActive(false);
            TelPlayer.transform.position = RefTile.transform.position; // teleporting!!!
            TelPlayer.SetActive(true);
            CircleController.Instance.currentPosition = RefTile.transform.position;
            // The target is one move beyond RefTile: with Direction (1,0,0), moveDistance 1 and
            // RefTile at (3,2,0), the player heads for (4,2,0).
            CircleController.Instance.targetPosition = CircleController.Instance.currentPosition + Direction * CircleController.Instance.moveDistance;
            CircleController.Instance.move = true;
        }

    }
}

/*
 * Fires the animator's Enter trigger when a collider tagged Anim enters this trigger.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
    private Animator animator;
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.CompareTag("Anim"))
        {
            animator.SetTrigger("Enter");
        }
    }
}

using UnityEngine;

public class TriggerAnim : MonoBehaviour
{
    public float speed;
    void Start()
    {
        // The position is copied from player once, and the object does not follow it afterwards.
        transform.position = player.position;
    }
    public Transform player;

    // Update is called once per frame
    void Update()
    {
        // Each axis grows by speed per second with no limit.
        transform.localScale += Vector3.one * speed * Time.deltaTime;
    }
}

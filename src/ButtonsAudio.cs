/*
 * Entry points for UI events. Four methods replay particle effects, two call ButtonClick(9) on the
 * button_click component of the object named Canvas, and two play named clips at the HUD's effects
 * volume.
 */
using UnityEngine;

public class ButtonsAudio : MonoBehaviour
{
    public ParticleSystem ScoreObj, MovesObj, hintObj, TimerObj;

    void Start()
    {

    }
    void Update()
    {

    }
    public void Score()
    {
        ScoreObj.Play();
    }
    public void Move()
    {
        MovesObj.Play();
    }
    public void Hint()
    {
        hintObj.Play();
    }
    public void Timer()
    {
        TimerObj.Play();
    }
   
    public void AudioPlay()
    {
        // GameObject.Find runs on every call and returns null if no active object is named Canvas.
        GameObject.Find("Canvas").transform.GetComponent<button_click>().ButtonClick(9);
    }
    public void AudioPlay1()
    {
        GameObject.Find("Canvas").transform.GetComponent<button_click>().ButtonClick(9);
    }
    public void ArrowPlay()
    {
        SoundManager.SharedInstance.PlayClip("T n S new_World arrow efx 01", HUD.Instance.FXVolume, false);
    }
    public void BeginAnimPlay()
    {
        SoundManager.SharedInstance.PlayClip("T n S new_Begin efx 01", HUD.Instance.FXVolume, false);
    }
}

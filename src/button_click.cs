/*
 * Plays one of fifteen assigned audio sources chosen by a number. Codes 1–10 are interface sounds
 * and 11–15 the five world sounds; any other number plays nothing.
 */
using UnityEngine;

public class button_click : MonoBehaviour
{
   
    public AudioSource buttonClick, chapterClick, levelClick, missionClick,hintClick,reloadClick,lvlcmpClick,lvlfailClick,menuanimClick,mainClick;
    public AudioSource world1, world2, world3, world4, world5;

    void Start()
    {
        
    }

    /// <summary>
    /// Codes are checked with separate ifs, so only the matching source plays, and AudioSource.Play
    /// restarts it from the beginning if it is already playing.
    /// </summary>
    public void ButtonClick(int num)
    {

        if (num == 1)
        {
            buttonClick.Play();
        }
        if (num == 2)
        {
            chapterClick.Play();
        }
        if (num == 3)
        {

            levelClick.Play();
        }
        if (num == 4)
        {
            missionClick.Play();
        }
        if (num == 5)
        {
            hintClick.Play();
        }
        if (num == 6)
        {
            reloadClick.Play();
        }
        if (num == 7)
        {
            lvlcmpClick.Play();
        }
        if (num == 8)
        {
            lvlfailClick.Play();
        }
        if (num == 9)
        {
            menuanimClick.Play();
        }
        if (num == 10)
        {
            mainClick.Play();
        }

        if (num == 11)
        {
            world1.Play();
        }
        if (num == 12)
        {
            world2.Play();
        }
        if (num == 13)
        {
            world3.Play();
        }
        if (num == 14)
        {
            world4.Play();
        }
        if (num == 15)
        {
            world5.Play();
        }
    }

}

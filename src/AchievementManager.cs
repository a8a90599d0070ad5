/*
 * Keeps a local, persistent copy of 40 achievement flags and their submitted flags, loaded from
 * PlayerPrefs, and submits an achievement that is earned but not yet submitted. Start must run
 * before AllAchivCall, because Start allocates the arrays and sets the count the load loop uses.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    public static AchievementManager instance;

    public bool[] Achievements;
    public bool[] AchivmntsSubmit_Status;


    int TotAchievements;
    void Start()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        TotAchievements = 40;

        Achievements = new bool[TotAchievements];
        AchivmntsSubmit_Status = new bool[TotAchievements];

        UpdateAchivBools_Local();
    }

    void UpdateAchivBools_Local()
    {
        for (int i = 0; i < TotAchievements; i++)
        {
            // Only a stored 1 counts as true. A missing key reads as 0, so unset entries load as
            // false.
            if (PlayerPrefs.GetInt("AchivSubmitStat_" + i) == 1)
            {
                AchivmntsSubmit_Status[i] = true;
            }
            else
            {
                AchivmntsSubmit_Status[i] = false;
            }

            if (PlayerPrefs.GetInt("Achiv_" + i) == 1)
            {
                Achievements[i] = true;
            }
            else
            {
                Achievements[i] = false;
            }
        }
    }

    /// <summary>
    /// Reloads the flags first so values saved since Start are seen. Only achievement 0 is checked.
    /// </summary>
    public void AllAchivCall()
    {
        UpdateAchivBools_Local();

        Achiv_0();
    }

    void Achiv_0()
    {
        Debug.Log("void Achiv_1()");
        if (!AchivmntsSubmit_Status[0])
        {
            if (Achievements[0])
            {
                Debug.Log("If_SubmitAchivment_1");
                SubmitAchivment(0);
            }
        }
    }

    public void SubmitAchivment(int AchivmntIndex)
    {
        Debug.Log("SubmitAchivment_" + AchivmntIndex);
    }


    void Update()
    {

    }
}

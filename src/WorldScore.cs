/*
 * Computes aggregate figures for a range of levels from per-level values saved in PlayerPrefs
 * under keys suffixed with the level number. CalWorldScore rewards fewer moves and less time
 * across the range, while CalWorldTime totals times only when every level in the range has a star
 * count of 1. Both ranges include both ends.
 */
using UnityEngine;

public class WorldScore : MonoBehaviour
{

    public static WorldScore instance;
    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Score is 100,000,000 times the level count divided by the product of total moves and total
    /// time. Example: levels 1 to 3 with 30 moves and 60 time give 300,000,000 / 1,800 ≈ 166,667.
    /// </summary>
    public float CalWorldScore(int levelNoFrom, int levelNoTo)
    {
        int totalMoves = 0;
        float totalTime = 0;
        int totalLevels = levelNoTo - levelNoFrom + 1;

        for (int i = levelNoFrom; i <= levelNoTo; i++)
        {
            totalMoves = totalMoves + PlayerPrefs.GetInt("PlayerMoves" + i);
            totalTime = totalTime + PlayerPrefs.GetFloat("PlayerTime" + i);
        }

        return (100000000f * totalLevels) / (totalMoves * totalTime);
    }

    /// <summary>
    /// Returns 0 as soon as any level in the range lacks a star count of exactly 1; otherwise it
    /// sums the saved times and multiplies by 1000, so 12.5 plus 20 gives 32,500.
    /// </summary>
    public float CalWorldTime(int levelNoFrom, int levelNoTo)
    {
        float totalTime = 0;
        for (int i = levelNoFrom; i <= levelNoTo; i++)
        {
            if (PlayerPrefs.GetInt("LvlWiseStarCount" + i) == 1)
            {
                totalTime = totalTime + PlayerPrefs.GetFloat("PlayerTime" + i);
            }
            else
            {
                return 0;
            }
        }
        return totalTime *1000;
    }
}

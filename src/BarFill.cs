/*
 * Fills StripeImage over time: while the saved EnergyNumber is below 10, every 2 seconds min rises
 * by 0.1 and the fill shows min/max, emptying again at max.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarFill : MonoBehaviour {

   public Image StripeImage;

    public float min;
    public float max = 10f;

    private int  count;

    // Use this for initialization
    void Start ()
    {
        if (PlayerPrefs.GetInt("EnergyNumber") < 10)
        {
            InvokeRepeating("IncreasingHealth", 0f, 2f);
        }
    }

    void IncreasingHealth()
    {
        min += 0.1f;
        SetAmount(min);

    }

    void SetAmount(float FillAmount)
    {
        // With max at 10, one full cycle takes roughly 100 ticks, about 200 seconds.
        StripeImage.fillAmount = FillAmount / max;

        if (min >= max)
        {
            min = 0;
            StripeImage.fillAmount = min;
            count++;
        }

        else
        {

        }
    }
}

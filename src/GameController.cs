/*
 * Tracks the two holiday objectives: Target reports code 0 for a present and Pickup reports code 1
 * for a cookie, and each report refreshes both counters on screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    private int presents = 0;
    private int cookies = 0;

    public Text Objective1;
    public Text Objective2;
    public Text GameOver;

    public void SetObjective(int id)
    {
        if(id == 0)
        {
            presents++;
        }
        else if (id == 1)
        {
            cookies++;
        }

        Objective1.text = "Open holiday presents " + presents.ToString() + "/2";
        Objective2.text = "Eat all the cookies " + cookies.ToString() + "/2";

        // The end message shows only when both counts are exactly two.
        if(presents == 2 && cookies == 2)
        {
            GameOver.text = "Holiday Complete!";
        }
    }
}

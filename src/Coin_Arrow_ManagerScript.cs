/*
 * Looks up a per-level coin count from the saved level number when the scene starts and shows it
 * in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coin_Arrow_ManagerScript : MonoBehaviour
{

    public int totalcoins;
    public Text totalcointext;
    int levelnumber;

    void Start()
    {
        // GetInt returns 0 when the "Level" key is missing; 0, or any value outside 1–10, matches
        // no branch, so totalcoins keeps its Inspector value.
        levelnumber = PlayerPrefs.GetInt("Level");
        Debug.Log("levelnumber is" + levelnumber);
        if(levelnumber==1)
        {
            totalcoins = 9;
        }
        else if(levelnumber == 2)
        {
            totalcoins = 15;
        }
        else if (levelnumber == 3)
        {
            totalcoins = 14;
        }
        else if (levelnumber == 4)
        {
            totalcoins = 11;
        }
        else if (levelnumber == 5)
        {
            totalcoins = 20;
        }
        else if (levelnumber == 6)
        {
            totalcoins = 12;
        }
        else if (levelnumber == 7)
        {
            totalcoins = 11;
        }
        else if (levelnumber == 8)
        {
            totalcoins = 21;
        }
        else if (levelnumber == 9)
        {
            totalcoins = 21;
        }
        else if (levelnumber == 10)
        {
            totalcoins = 16;
        }

        // This class sets the text only here, so it shows the count at scene start.
        totalcointext.text = totalcoins.ToString();
    }

    void Update()
    {

    }
}

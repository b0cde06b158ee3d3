/*
 * Fills one leaderboard row from its object's name. A numbered row writes Names and Scores at
 * index name minus 1 into its "name" and "score" children. The row named YOR_RANK_PLACE instead
 * shows the player's rank and time.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class b : MonoBehaviour
{
    public string[] Names;
    public string[] Scores;

    public virtual void Start()
    {
        GetComponent<TextMesh>().text = gameObject.name + ".";

        if (gameObject.name == "YOR_RANK_PLACE")
        {
            // A rank under 200, including an unset 0, gets a random 7932–8722 minus 97 per "timer"
            // second. For example, 10 s gives 6962–7752. Otherwise the rank grows by 2–16 on each
            // visit.
            if (PlayerPrefs.GetInt("rank_pos") < 200)
            {
                int randomNum = UnityEngine.Random.Range(7932, 8723) - PlayerPrefs.GetInt("timer") * 97;
                PlayerPrefs.SetInt("rank_pos", randomNum);
            }
            else
                PlayerPrefs.SetInt("rank_pos", PlayerPrefs.GetInt("rank_pos") + UnityEngine.Random.Range(2, 17));

            GameObject.Find("your_place").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("rank_pos") + string.Empty;
            GameObject.Find("your_time").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("timer") + " sec";
        }
        else
        {
            foreach (Transform item in transform)
            {
                if (item.name == "name")
                {
                    // A row named "3" reads Names[2]. Names that are not numbers make int.Parse
                    // throw.
                    item.gameObject.GetComponent<TextMesh>().text = Names[int.Parse(gameObject.name) - 1];
                }
                if (item.name == "score")
                {
                    item.gameObject.GetComponent<TextMesh>().text = Scores[int.Parse(gameObject.name) - 1] + string.Empty;
                }
            }
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

/*
 * Sets up one level-select button, treating its object name as the level number. It writes the
 * stored best time, deaths and number into its child texts. It then removes the lock once that
 * level is unlocked and keeps only as many stars as were earned.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class on_level_button : MonoBehaviour
{
    public virtual void Start()
    {
        var stars = PlayerPrefs.GetInt(name + "s");

        foreach (Transform item in transform)
        {
            if (item.name == "tt_timer")
            {
                item.gameObject.GetComponent<TextMesh>().text = PlayerPrefs.GetFloat(name + "t") + string.Empty;
            }

            if (item.name == "tt_death")
            {
                item.gameObject.GetComponent<TextMesh>().text = PlayerPrefs.GetInt(name + "d") + string.Empty;
            }

            if (item.name == "tt_level")
            {
                item.gameObject.GetComponent<TextMesh>().text = name + string.Empty;
            }

            if (item.name == "lock")
            {
                // A locked button is retagged "Button", so menu.Buttons gives it only the click
                // effect, not the ButtonLevel load.
                if (PlayerPrefs.GetInt("level") >= int.Parse(name))
                {
                    Destroy(item.gameObject);
                }
                else
                    gameObject.tag = "Button";
            }

            // star1 stays only at 3 stars, star2 at 2 or more, and star3 at 1 or more. For
            // example, 2 stars removes only star1.
            if (item.name == "star1" && stars < 3)
            {
                Destroy(item.gameObject);
            }
            if (item.name == "star2" && stars < 2)
            {
                Destroy(item.gameObject);
            }
            if (item.name == "star3" && stars < 1)
            {
                Destroy(item.gameObject);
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

/*
 * Runs one level session. It counts the play time, fades the sdwBg cover out at start and back in
 * on death or finish, and turns taps on "Button" colliders into ButtonClick components. SetDead
 * and SetFinish set flags from outside. Update then hides the HUD once through GoAwayFromScreen
 * and calls DeadOperation or FinishOperation every frame. Results go to PlayerPrefs under the
 * scene name plus "t" (best time), "d" (deaths) and "s" (stars), and the unlocked level goes under
 * "level". Start and Update need sdwBg and CurTime, which Main fills.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class MainFunct : MonoBehaviour
{
    private GameObject sdwBg;
    private GameObject CurTime;

    public float Star1;
    public float Star2;
    public float Star3;
    private int compl;

    public GameObject LevelCompleted;

    private float bgtimer;
    private int dead;
    private int finish;
    private int GoAway;

    public float CurTimer;
    private float CurTimer10;

    private int level_mode;

    public virtual void Start()
    {
        // Numbered levels leave level_mode at 0. In survival (2) a longer time is the better one.
        if (Application.loadedLevelName == "hardcore")
            level_mode = 1;
        if (Application.loadedLevelName == "survival")
            level_mode = 2;
        // The scene starts fully covered. With bgtimer at 1 falling by 2 per second, the fade out
        // takes about 0.5 s.
        var startColor = sdwBg.GetComponent<SpriteRenderer>().color;
        startColor.a = 1;
        sdwBg.GetComponent<SpriteRenderer>().color = startColor;

        bgtimer = 1;

        // An unset best time reads as 0 and would beat every real time. Setting 999.99 lets the
        // first finish become the record. Survival is skipped because there a larger time wins.
        if (level_mode != 2 && PlayerPrefs.GetFloat(Application.loadedLevelName + "t") == 0)
            PlayerPrefs.SetFloat(Application.loadedLevelName + "t", 999.99f);

        GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var touchPos = new Vector2(
                Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                Camera.main.ScreenToWorldPoint(Input.mousePosition).y
            );

            var hit = Physics2D.Raycast(touchPos, Vector2.zero, 0f);

            if (hit && hit.collider.tag == "Button")
            {
                hit.transform.gameObject.AddComponent<ButtonClick>();
            }
        }

        if (CurTime && finish != 1)
        {
            // The time is kept in hundredths, fractions included, and shown rounded to whole
            // hundredths.
            CurTimer10 += Time.deltaTime * 100;
            // For example, CurTimer10 at 1234.6 rounds to 1235 and shows as 12.35. The timer stops
            // only on finish.
            CurTimer = Mathf.Round(CurTimer10) / 100f;
            CurTime.GetComponent<TextMesh>().text = CurTimer + string.Empty;
        }

        if (bgtimer > 0 && dead == 0 && finish == 0)
        {
            bgtimer -= (Time.deltaTime * 2);
            var color = sdwBg.GetComponent<SpriteRenderer>().color;
            color.a = bgtimer;
            sdwBg.GetComponent<SpriteRenderer>().color = color;
        }

        // Both branches run every frame until the scene changes.
        if (dead == 1)
        {
            GoAwayFromScreen();
            DeadOperation();
        }

        if (finish == 1)
        {
            GoAwayFromScreen();
            FinishOperation();
        }
    }

    /// <summary>
    /// Picks the action from the tapped object's name.
    /// </summary>
    public virtual void DoAction(GameObject inf)
    {
        var name = inf.name;

        if (name == "b_repeat")
        {
            GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");
            Application.LoadLevel(Application.loadedLevel);
        }

        if (name == "b_next")
        {
            GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");
            // The scene name is read as the level number, so "7" loads "8" and "15" leads to the
            // help scene.
            if (int.Parse(Application.loadedLevelName) + 1 == 16)
                Application.LoadLevel("help");
            else
                Application.LoadLevel((int.Parse(Application.loadedLevelName) + 1) + string.Empty);
        }

        if (name == "b_menu")
        {
            GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");
            Application.LoadLevel("menu");
        }
    }

    public virtual void GoAwayFromScreen()
    {
        // The guard is needed because GameObject.Find does not return inactive objects. A second
        // pass would get null for Canvas and Hero.
        if (GoAway == 0)
        {
            GoAway = 1;
            var position = CurTime.transform.position;
            position.y = 999f;
            CurTime.transform.position = position;
            GameObject.Find("Canvas").active = false;
            GameObject.Find("Hero").active = false;
            var meterPosition = GameObject.Find("oil_meter").transform.position;
            meterPosition.y = 999f;
            GameObject.Find("oil_meter").transform.position = meterPosition;
        }
    }

    public virtual void DeadOperation()
    {
        // While dead in survival, the best time is raised each frame that CurTimer is larger.
        if (level_mode == 2 && CurTimer > PlayerPrefs.GetFloat(Application.loadedLevelName + "t"))
        {
            PlayerPrefs.SetFloat(Application.loadedLevelName + "t", CurTimer);
        }

        // SetDead leaves bgtimer at -1.5 and it rises by 2 per second. That gives 0.75 s before
        // the cover shows and 0.5 s more to full, after which the death is counted and the scene
        // changes.
        if (bgtimer < 1)
        {
            bgtimer += (Time.deltaTime * 2);
            var color = sdwBg.GetComponent<SpriteRenderer>().color;
            color.a = bgtimer;
            sdwBg.GetComponent<SpriteRenderer>().color = color;
        }
        else
        {
            PlayerPrefs.SetInt(Application.loadedLevelName + "d", PlayerPrefs.GetInt(Application.loadedLevelName + "d") + 1);
            // Normal and survival restart the same scene, and hardcore goes back to the menu.
            if (level_mode == 0)
                Application.LoadLevel(Application.loadedLevel);
            if (level_mode == 2)
                Application.LoadLevel(Application.loadedLevel);
            if (level_mode == 1)
                Application.LoadLevel("menu");
        }
    }

    public virtual void FinishOperation()
    {
        // compl makes the results panel get built once. bgtimer rises from -1.5 by 1 per second,
        // so the panel appears after about 2.1 s at alpha 0.6.
        if (compl == 0)
        {
            if (bgtimer < 0.6f)
            {
                bgtimer += Time.deltaTime;
                var color = sdwBg.GetComponent<SpriteRenderer>().color;
                color.a = bgtimer;
                sdwBg.GetComponent<SpriteRenderer>().color = color;
            }
            else
            {
                compl = 1;
                var completed = Instantiate(LevelCompleted, Camera.main.transform.position, LevelCompleted.transform.rotation);
                // The old best is shown before the comparison below can overwrite it.
                GameObject.Find("t_oldscore").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetFloat(Application.loadedLevelName + "t");
                completed.transform.parent = Camera.main.transform;
                GameObject.Find("t_lvlnum").GetComponent<TextMesh>().text = string.Empty + Application.loadedLevelName;
                GameObject.Find("t_death").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetInt(Application.loadedLevelName + "d");
                GameObject.Find("t_timer").GetComponent<TextMesh>().text = string.Empty + CurTimer;

                // A lower time wins and an equal time is no record. With an old best of 12.5 and a
                // run of 11.9, 11.9 is stored and t_oldscore is removed, leaving t_newrecord.
                if (level_mode != 2)
                {
                    if (CurTimer >= PlayerPrefs.GetFloat(Application.loadedLevelName + "t"))
                    {
                        Destroy(GameObject.Find("t_newrecord"));
                    }
                    else
                    {
                        PlayerPrefs.SetFloat(Application.loadedLevelName + "t", CurTimer);
                        Destroy(GameObject.Find("t_oldscore"));
                    }
                }

                // Each threshold the time exceeds removes one star. With Star1 10, Star2 15, Star3
                // 20 and a time of 12, only star1 goes, leaving 2.
                int starsCount = 3;
                if (CurTimer > Star1) { Destroy(GameObject.Find("star1")); starsCount--; }
                if (CurTimer > Star2) { Destroy(GameObject.Find("star2")); starsCount--; }
                if (CurTimer > Star3) { Destroy(GameObject.Find("star3")); starsCount--; }

                // Stored stars and the unlocked level only ever increase.
                if (PlayerPrefs.GetInt(Application.loadedLevelName + "s") < starsCount)
                    PlayerPrefs.SetInt(Application.loadedLevelName + "s", starsCount);
                if (PlayerPrefs.GetInt("level") < int.Parse(Application.loadedLevelName) + 1)
                    PlayerPrefs.SetInt("level", int.Parse(Application.loadedLevelName) + 1);

                // This also ends the timer display, since the CurTime check in Update turns false.
                Destroy(CurTime.gameObject);
            }
        }
    }

    public virtual void SetDead(int d)
    {
        GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");

        print("2");
        dead = d;
        Destroy(GameObject.Find("eye"));
        // The negative value delays the fade in DeadOperation.
        bgtimer = -1.5f;
    }

    public virtual void SetFinish(int d)
    {
        GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");

        Debug.Log("1");
        finish = d;
        // FinishOperation is delayed the same way, by 1.5 s at 1 per second.
        bgtimer = -1.5f;
        GameObject.Find("s_completed").GetComponent<AudioSource>().Play();
    }

    public virtual void Main()
    {
        sdwBg = GameObject.Find("sdwBg");
        CurTime = GameObject.Find("CurTime");
    }
}

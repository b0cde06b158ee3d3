/*
 * Runs the main menu. Buttons sets menuX to 0, -50 for play or -100 for the shop, and Update
 * slides the menu object toward that value. Taps on colliders tagged Button, ButtonLevel or Skin
 * go to Buttons, which dispatches by name or tag. Some choices also set the Metrica object's y,
 * and UpdateStaticMenu writes the stored gems, secrets, times and places into the menu texts.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class menu : MonoBehaviour
{
    private float menuX;

    public virtual void Awake()
    {
        PlayerPrefs.SetInt("s0", 1);
    }

    public virtual void Start()
    {
        // A "level" of 0 means no progress yet, so level 1 is unlocked and 10 Gem given.
        // music_plays does the same.
        if (PlayerPrefs.GetInt("level") == 0)
        {
            PlayerPrefs.SetInt("level", 1);
            PlayerPrefs.SetInt("Gem", 10);
        }

        UpdateStaticMenu();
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

            if (hit.collider != null && (hit.collider.tag == "Button" || hit.collider.tag == "ButtonLevel" || hit.collider.tag == "Skin"))
                Buttons(hit.collider.gameObject);
        }

        // The menu moves left at 200 units per second. A target to the right is reached at once,
        // because the else branch snaps x to menuX. So -50 to -100 takes 0.25 s, while -100 to 0
        // is instant.
        if (transform.position.x > menuX)
        {
            var position = transform.position;
            position.x = transform.position.x - Time.deltaTime * 200f;
            transform.position = position;
        }
        else
        {
            var position = transform.position;
            position.x = menuX;
            transform.position = position;
        }
    }

    public virtual void Buttons(GameObject hit)
    {
        hit.AddComponent<ButtonClickEffectJS>();

        if (hit.name == "play")
        {
            GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");
            menuX = -50;
            int metrica = 1;
            var position = GameObject.Find("Metrica").transform.position;
            position.y = metrica;
            GameObject.Find("Metrica").transform.position = position;
        }

        if (hit.name == "back")
        {
            GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");
            menuX = 0;
        }

        if (hit.name == "buy_gems")
        {
        }

        if (hit.name == "shop")
        {
            GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");
            menuX = -100;
        }

        if (hit.name == "reward")
        {
            GameObject.Find("UIData").GetComponent<UIData>().ShowAdXX();
        }

        if (hit.name == "help_us")
            Application.LoadLevel("help");

        if (hit.name == "survival")
        {
            GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");
            Application.LoadLevel("survival");
            int metrica = 3;
            var position = GameObject.Find("Metrica").transform.position;
            position.y = metrica;
            GameObject.Find("Metrica").transform.position = position;

        }

        if (hit.name == "hardcore")
        {
            GameObject.Find("UIData").GetComponent<UIData>().ShowAd("noshow");
            // Hardcore costs one Gem. With none, only the ad call runs.
            if (PlayerPrefs.GetInt("Gem") > 0)
            {
                PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - 1);
                UpdateStaticMenu();
                int metrica = 2;
                var position = GameObject.Find("Metrica").transform.position;
                position.y = metrica;
                GameObject.Find("Metrica").transform.position = position;
                Application.LoadLevel("hardcore");
            }
        }

        if (hit.tag == "ButtonLevel")
        {
            // A level button named "7" puts Metrica at y 17.
            int metrica = int.Parse(hit.name) + 10;
            var position = GameObject.Find("Metrica").transform.position;
            position.y = metrica;
            GameObject.Find("Metrica").transform.position = position;
            Application.LoadLevel(hit.name);
        }

        if (hit.tag == "Skin")
        {
            hit.AddComponent<ButtonClickEffectJS>();
            // BroadcastMessage calls ClickSkin on the skin object and all its children.
            hit.BroadcastMessage("ClickSkin");
        }
    }

    public virtual void UpdateStaticMenu()
    {
        GameObject.Find("tt_gems").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetInt("Gem");
        GameObject.Find("tt_gems2").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetInt("Gem");

        GameObject.Find("tt_secrets").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Secrets") + " / 9";

        GameObject.Find("tt_hardtime").GetComponent<TextMesh>().text = PlayerPrefs.GetFloat("hardcoret") + string.Empty;

        // The place grows with the time, so 50 s gives ceil(50 / 25 * 437) = 874, and an unset 0
        // gives 0.
        GameObject.Find("tt_hardplace").GetComponent<TextMesh>().text = Mathf.Ceil((PlayerPrefs.GetFloat("hardcoret") / 25 * 437)) + string.Empty;

        GameObject.Find("tt_survtime").GetComponent<TextMesh>().text = PlayerPrefs.GetFloat("survivalt") + string.Empty;

        // The survival place shrinks as the time grows, for example 175 s gives 917. A stored time
        // of 0 shows place 0, as the hardcore place does.
        GameObject.Find("tt_survplace").GetComponent<TextMesh>().text = (PlayerPrefs.GetFloat("survivalt") == 0 ? 0 : Mathf.Ceil((175 / PlayerPrefs.GetFloat("survivalt") * 917))) + string.Empty;
    }

    public virtual void Main()
    {
    }
}

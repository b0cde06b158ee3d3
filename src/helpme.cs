/*
 * Shows the help text in Russian or English by destroying the other language's object. A tap
 * returns to the menu once more than a second has passed.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class helpme : MonoBehaviour
{
    private float timer;

    public virtual void Start()
    {
        if (Application.systemLanguage + string.Empty == "Russian")
            Destroy(GameObject.Find("Eng"));
        else
            Destroy(GameObject.Find("Rus"));
    }

    public virtual void Update()
    {
        timer += Time.deltaTime;
        if (Input.GetMouseButtonDown(0) && timer > 1)
        {
            Application.LoadLevel("menu");
        }
    }

    public virtual void Main()
    {
    }
}

/*
 * Scrolls the object left at 5 units per second and wraps it from x -55 back to 55, so the
 * background moves without end.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class BG_menu : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Translate(Vector3.right * -Time.deltaTime * 5);

        // Snaps exactly to 55, a 110-unit jump, so whatever the frame overshot past -55 is
        // dropped.
        if (transform.localPosition.x < -55)
        {
            var localPosition = transform.localPosition;
            localPosition.x = 55f;
            transform.localPosition = localPosition;
        }
    }

    public virtual void Main()
    {
    }
}

/*
 * Plays a click bounce: it shrinks the object to 85% of its scale, grows all three axes back each
 * frame, then stops at the starting x scale and removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonClickEffectJS : MonoBehaviour
{
    private float timer;
    private float speed;
    private float start_x;

    public virtual void Start()
    {
        start_x = transform.localScale.x;
        transform.localScale = (transform.localScale * 0.85f);
        speed = 1;
    }

    public virtual void Update()
    {
        var x = transform.localScale.x;
        timer += Time.deltaTime;
        // All axes take the x value, so a non-uniform scale turns uniform. At speed 1, growing
        // from 0.85 to 1.0 takes about 0.15 s.
        transform.localScale = new Vector3(x + Time.deltaTime * speed, x + Time.deltaTime * speed, x + Time.deltaTime * speed);

        if (transform.localScale.x > start_x)
        {
            transform.localScale = new Vector3(start_x, start_x, start_x);
            // This removes only the component, so a later click can add a fresh one.
            Destroy(this);
        }
    }

    public virtual void Main()
    {
    }
}

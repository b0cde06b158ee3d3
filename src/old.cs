/*
 * Moves the object along its local down axis at 5 units per second times force. force grows by 2.5
 * per second while below 1.5 and is set to -2.5 while joyRight is active, which reverses the
 * motion.
 */
using UnityEngine;
using System;

[System.Serializable]
public class old : MonoBehaviour
{
	private GameObject hero;
	public GameObject joyRight;
	private float force;
	private float speed;
	
	public virtual void Start ()
	{
		speed = 5;
		force = 1;
	}
	
	public virtual void Update ()
	{
		transform.Translate(-Vector3.up * Time.deltaTime * speed * force);
		// After joyRight turns off, force climbs from -2.5 to 1.5 in about 1.6 seconds.
		if (force < 1.5f) force += Time.deltaTime*2.5f;
		if (joyRight.active) force = -2.5f;

	}
	
	public virtual void Main ()
	{
		hero = GameObject.Find("Hero");
	}
}

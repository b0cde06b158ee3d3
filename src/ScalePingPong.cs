/*
 * Pulses the object's scale up and down around its starting x scale, within a percentage band,
 * after a random start delay of up to one second.
 */
using System;
using UnityEngine;

[Serializable]
public class ScalePingPong : MonoBehaviour
{
	public float size;
	public float speed;

	private float xs;
	
	private float timer;
	private Int32 side;

	public void Awake()
	{
		xs = transform.localScale.x;
		if (size == 0)
			size = 5;
		if (speed == 0)
			speed = 0.2f;
		// Turns the percentage into a fraction: the default 5 gives 0.05, so for xs = 2 the band
		// is 1.9 to 2.1.
		size /= 100;
		timer = UnityEngine.Random.Range(0.0f, 1f);
	}
	public void Update()
	{
		if (timer >= 0)
		{
			timer -= Time.deltaTime;
		}
		else
		{
			var scale = transform.localScale.x;
			// Direction flips once scale passes a band edge; side 0 grows, 1 shrinks.
			if (scale > xs * (1 + size))
				side = 1 - side;
			if (scale < xs * (1 - size))
				side = 1 - side;
			if (side == 0)
				transform.localScale =
				new Vector3(scale + Time.deltaTime * speed, scale + Time.deltaTime * speed, scale + Time.deltaTime * speed);
			else
				transform.localScale =
				new Vector3(scale - Time.deltaTime * speed, scale - Time.deltaTime * speed, scale - Time.deltaTime * speed);
		}
	}
}

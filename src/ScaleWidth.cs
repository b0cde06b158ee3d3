/*
 * Two scaling effects: ScaleWidth grows an object from 0.01 to full size in x and y and then
 * removes itself, while ScaleZButton makes an object pulse uniformly around its starting width
 * after a random delay.
 */
using UnityEngine;
[System.Serializable]
public class ScaleWidth : MonoBehaviour {

	public float speed;

	public virtual void Start () {
		
		if (speed == 0)
			speed = 1;
		
		// Start collapses x and y to 0.01, and z keeps its value.
		var localScale = transform.localScale;
		localScale.x = 0.01f;
		transform.localScale = localScale;
		localScale = transform.localScale;
		localScale.y = 0.01f;
		transform.localScale = localScale;
	}

	public virtual void Update () {
		
		{
			var localScale = transform.localScale;
			localScale.x += Time.deltaTime*speed;
			transform.localScale = localScale;
			localScale = transform.localScale;
			localScale.y += Time.deltaTime*speed;
			transform.localScale = localScale;
			// Only x is checked because both axes start at 0.01 and grow at the same rate; with
			// speed 1 this takes about 0.99 seconds.
			if (transform.localScale.x	> 1) {
				localScale = transform.localScale;
				localScale.x	= 1;
				transform.localScale = localScale;
				localScale = transform.localScale;
				localScale.y = 1;
				transform.localScale = localScale;
				// Destroying the component, not the GameObject, leaves the object at scale 1 in x
				// and y.
				Destroy(this);
			}
		}
	}
	public virtual void Main () {}

}
[System.Serializable]
public class ScaleZButton : MonoBehaviour {

	public float size;
	public	float speed;

	private float xs;
	private float timer;
	private int side;

	public virtual void Awake () {
		
		xs = transform.localScale.x;
		
		if (size == 0)
			size = 5;
		if (speed == 0)
			speed = 0.2f;
		
		// Size is a percentage, so the default 5 becomes 0.05, a band of 5% around the starting
		// width.
		size /= 100;
		// The random delay of up to one second staggers when separate buttons begin pulsing.
		timer = Random.Range(0f,1f);
	}

	public virtual void Update () {
		
		if (timer < 0) {
			var sx = transform.localScale.x;
			// Side flips when x leaves the band: side 0 grows and side 1 shrinks. With xs 1 and
			// size 0.05, the scale swings between about 0.95 and 1.05.
			if (sx > xs*(1	+ size))
				side = 1 - side;
			if (sx < xs*(1 - size))
				side = 1 - side;
			// All three axes are set from x, so y and z take x's value.
			if (side == 0)
				transform.localScale = new Vector3(sx + Time.deltaTime*speed,sx + Time.deltaTime*speed,sx + Time.deltaTime*speed);
			else
				transform.localScale = new Vector3(sx - Time.deltaTime*speed,sx - Time.deltaTime*speed,sx - Time.deltaTime*speed);
		} else 
			timer -= Time.deltaTime;
	}
	public virtual void Main () {}

}

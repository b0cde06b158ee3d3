/*
 * Loops the SpriteRenderer through spr, showing each frame for speed seconds (0.1 when left at 0).
 */
using UnityEngine;

[System.Serializable]
public class Sliv_out : MonoBehaviour {
	public Sprite[] spr;
	public float speed;
	private float timer;
	private int s;
	private int max;

	public virtual void Start () {
		if (speed == 0) speed = 0.1f;
		max = spr.Length;
	}

	public virtual void Update () {
		SpriteRenderer sp = GetComponent<SpriteRenderer>();
		
		timer -= Time.deltaTime;
		// timer starts at 0, so spr[0] appears on the first frame.
		if (timer < 0){
			timer = speed;
			sp.sprite = spr[s];
			s++;
			// Wraps back to the first sprite after the last.
			if (s>max-1 ) s = 0;
		}
		
	}
	public virtual void Main () {
	}
}

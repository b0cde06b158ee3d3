/*
 * Drives the sprites of two objects named eye1 and eye2, which Main looks up and Update and
 * AnimateState need. AnimateState(0) shows spr[0] at once, and AnimateState(1) starts a two-second
 * sequence that Update steps through frame by frame.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EyeAnimate : MonoBehaviour
{
	private GameObject eye1, eye2;
	public Sprite[] spr;
	private float timer_m1;

	public EyeAnimate(){
		// A value of -1 means no sequence is running, so Update leaves the sprites alone.
		timer_m1 = -1;
	}
	public virtual void Start () {

	}
	
	public virtual void Update () {
		SpriteRenderer sp1 = eye1.GetComponent<SpriteRenderer>();
		SpriteRenderer sp2 = eye2.GetComponent<SpriteRenderer>();

		if (timer_m1 > 0){
			timer_m1 -= Time.deltaTime;
			// Traced: timer 2..1.9 shows spr[1], 1.9..1.8 spr[2], 1.8..1.7 spr[3], 1.7..1.6
			// spr[2], then spr[1] until it reaches 0, so spr needs at least four entries.
			int curr = 1;
			if (timer_m1 < 1.9f) curr++;
			if (timer_m1 < 1.8f) curr++;
			if (timer_m1 < 1.7f) curr--;
			if (timer_m1 < 1.6f) curr--;

			sp1.sprite = spr[curr];
			sp2.sprite = spr[curr];
		}
	}

	public virtual void AnimateState(int n){
		SpriteRenderer sp1 = eye1.GetComponent<SpriteRenderer>();
		SpriteRenderer sp2 = eye2.GetComponent<SpriteRenderer>();

		if (n == 0){
			sp1.sprite = spr[0];
			sp2.sprite = spr[0];
		}

		// A second call during a running sequence is ignored until timer_m1 falls to 0 or below.
		if (n==1 && timer_m1 <=0){
			sp1.sprite = spr[1];
			sp2.sprite = spr[1];
			timer_m1 = 2f;
		}
	}

		
	public virtual void Main () {
		eye1 = GameObject.Find("eye1");
		eye2 = GameObject.Find("eye2");
	}
}

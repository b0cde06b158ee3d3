/*
 * A pressure plate: while any collider stays on it, shows SpriteOn and sends OpenPress to Door; on
 * exit it shows SpriteOff and sends ClosePress.
 */
using UnityEngine;

[System.Serializable]
public class button_press : MonoBehaviour {
	public GameObject Door;
	public Sprite SpriteOn,SpriteOff;
	public int trig;

	public virtual void OnTriggerStay2D (Collider2D coll){

		if (trig == 0){
			GetComponent<SpriteRenderer>().sprite = SpriteOn;
			Door.BroadcastMessage("OpenPress");
		}
		// trig holds the pressed state so each message is sent once per change, not every physics
		// step.
		trig = 1;

	}
	public virtual void OnTriggerExit2D(Collider2D coll)
	{
		if (trig == 1){
			GetComponent<SpriteRenderer>().sprite = SpriteOff;
			Door.BroadcastMessage("ClosePress");
		}
		trig = 0;
		
	}
	public virtual void Main () {
	}
}

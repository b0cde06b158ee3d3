/*
 * When an object tagged Hero enters, shows SpriteOff, sends Open to Door and its children, then
 * removes this component so it fires once.
 */
using UnityEngine;

[System.Serializable]
public class button : MonoBehaviour {
	public GameObject Door;
	public Sprite SpriteOff;

	public virtual void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.tag == "Hero"){
			GetComponent<SpriteRenderer>().sprite = SpriteOff;
			Door.BroadcastMessage("Open");
			Destroy(this);
		}
	}
	public virtual void Main () {
	}
}

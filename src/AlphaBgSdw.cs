/*
 * Fades the SpriteRenderer's alpha up or down by speed per second, then removes this component
 * once alpha passes 0 or 1.
 */
using UnityEngine;

[System.Serializable]
public class AlphaBgSdw : MonoBehaviour {
	public float alphas;
	public float speed;

	private int side;
	private float timer;
	public virtual void Start () {
		// Direction comes only from alphas being exactly 1 (fade out) or exactly 0 (fade in); any
		// other value leaves side at 0, so timer never changes.
		if (alphas == 1) {
			side = -1;
			timer = 1;
		}
		if (alphas == 0){
			side = 1;
			timer = 0;
		}
		if (speed == 0) speed = 1;
	}
	
	public virtual void Update () {
		timer += Time.deltaTime*side*speed;
		Color c = GetComponent<SpriteRenderer>().color;
		c.a = timer;
		GetComponent<SpriteRenderer>().color = c;

		if (side == -1){
			if (timer< 0) Destroy(this);
		}else{
			if (timer>1) Destroy(this);
		}

	}
	public virtual void Main () {
	}
}

/*
 * Plays a press animation: the object shrinks to 85% at start, grows back at 0.25 scale units per
 * second, then broadcasts DoAction with itself to the main camera and removes this component.
 */
using UnityEngine;

[System.Serializable]
public class ButtonClick : UnityEngine.MonoBehaviour {
	private float timer;
	private float speed;
	private float start_x;

	public void Start() {
		start_x = transform.localScale.x;
		transform.localScale = transform.localScale * 0.85F;
		speed = 0.25F;
	}

	public void Update() {
		var x = transform.localScale.x;
		timer += Time.deltaTime;
		// Every axis takes the x value, so a non-uniform starting scale ends up uniform.
		transform.localScale = new Vector3(x + Time.deltaTime*speed, x + Time.deltaTime*speed, x + Time.deltaTime*speed);
		if (transform.localScale.x > start_x) {
			transform.localScale = new Vector3(start_x, start_x, start_x);
			Camera.main.BroadcastMessage("DoAction", gameObject);
			Destroy(this);
		}
	}

	public void Main() {
	}
}

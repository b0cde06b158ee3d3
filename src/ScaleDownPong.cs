/*
 * Shrinks the object to 80% of its starting scale, then grows it back by 1 per second and removes
 * this component once restored.
 */
using UnityEngine;

[System.Serializable]
public class ScaleDownPong : MonoBehaviour {
	private float speed;
	private float start_x;
	public virtual void Start () {
		start_x = transform.localScale.x;
		transform.localScale *= 0.8f;
		speed = 1;
	}
	
	public virtual void Update () {

		float x = transform.localScale.x;
		// All three axes take x's value, so a non-uniform scale becomes uniform; a start of 2
		// drops to 1.6 and recovers in 0.4 seconds.
		transform.localScale = new Vector3 (x + Time.deltaTime * speed, x + Time.deltaTime * speed, x + Time.deltaTime * speed);

		if (transform.localScale.x > start_x){
			transform.localScale = new Vector3(start_x, start_x, start_x);
			Destroy(this);
		}
	}
	public virtual void Main () {
	}
}

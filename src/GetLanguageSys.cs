/*
 * Moves the object at 3 units per second along its local up axis, or against it when localScale.x
 * is positive, and destroys it after 4 seconds.
 */
using UnityEngine;

[System.Serializable]
public class GetLanguageSys : MonoBehaviour {
	private float side;
	public virtual void Start () {
		side = 3f;
		if (transform.localScale.x > 0) side = -3;
		Destroy(gameObject,4f);
	}
	
	public virtual void Update () {
		transform.Translate(Vector3.up* Time.deltaTime*side);
	}
	public virtual void Main () {
	}
}

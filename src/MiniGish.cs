/*
 * Pushes spher along this object's up axis once at start, then after one second moves trigger to
 * layer 11 and removes this component.
 */
using UnityEngine;

[System.Serializable]
public class MiniGish : MonoBehaviour {
	public GameObject trigger;
	public GameObject spher;
	private float timer;

	public virtual	void Start(){
		spher.GetComponent<Rigidbody2D>().AddForce(transform.up * 5500);
	}

	public virtual void Update () {
		timer += Time.deltaTime;
		if (timer > 1){
			trigger.layer = 11;
			Destroy(this);
		}
	}
	public virtual void Main () {
	}
}

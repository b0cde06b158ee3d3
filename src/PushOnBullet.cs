/*
 * Applies a single force of 330000 along the local right axis to the Rigidbody2D when the object
 * starts.
 */
using UnityEngine;

[System.Serializable]
public class PushOnBullet : MonoBehaviour {

	public virtual void Start () {
		GetComponent<Rigidbody2D>().AddForce(transform.right * 330000);
	}
	
	public virtual void Update () {
	}
	
	public virtual void Main () {
	}
}

/*
 * Spins the object about its local z axis at ten degrees per second for each unit of speed.
 */
using UnityEngine;
[System.Serializable]
public class Rotate : MonoBehaviour {

	public float speed;

	public virtual void Start () {}

	public virtual void Update () {
		
		transform.Rotate(Vector3.forward * Time.deltaTime * 10 * speed);
	}
	public virtual void Main () {}

}

/*
 * Rocks the object about z at speed degrees per second (default 20), turning back once the angle
 * passes angle (default 15) on either side of zero.
 */
using UnityEngine;

[System.Serializable]
public class RotateZ_pingpong : MonoBehaviour {
	private int side;
	public float angle;
	public float speed;

	public virtual void Start () {
		if (speed == 0) speed = 20;
		if (angle == 0) angle = 15;
	}
	
	public virtual void Update () {
		if (side == 0){
			transform.Rotate(Vector3.forward * Time.deltaTime*speed);
			// With angle 15 the turn comes between 15 and 145 degrees.
			if (transform.eulerAngles.z > angle && transform.eulerAngles.z < 160 - angle){
				side = 1-side;
			}
		}else{
			transform.Rotate(Vector3.forward * -Time.deltaTime*speed);
			// Tilts the other way read as 360 - n, so with angle 15 the turn comes below 345 and
			// above 145.
			if (transform.eulerAngles.z < 360 - angle && transform.eulerAngles.z > 160 - angle){
				side = 1-side;
			}	
		}
	}
	public virtual void Main () {
	}
}

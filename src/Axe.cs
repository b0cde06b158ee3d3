/*
 * Swings the object about z like a pendulum: imp eases toward side at speedImp per second, clamped
 * to -1..1, and side flips once the angle passes maxRot on either side of zero.
 */
using UnityEngine;

[System.Serializable]
public class Axe : MonoBehaviour {

	public float maxRot;
	public int side;
	public float speed;
	public float speedImp;
	private float imp;

	public virtual void Start () {
		// Zero inspector values fall back to 1 so the swing always moves.
		if (side == 0)	side = 1;
		if (speed == 0)	speed = 1;
		if (speedImp == 0) speedImp = 1;
	}

	public virtual void Update () {

		imp += Time.deltaTime * side * speedImp;

		if (side == 1){
			if (imp > 1) imp = 1;
			// eulerAngles.z is read in 0..360, so tilts past zero the other way show as 360 - n;
			// the 180 checks tell the two halves apart.
			if (transform.eulerAngles.z > maxRot && transform.eulerAngles.z < 180){
				side = -1;
			}
		}else{
			if (imp < -1) imp = -1;
			if (transform.eulerAngles.z < 360 - maxRot && transform.eulerAngles.z > 180){
				side = 1;
			}
		}

		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + imp * speed*Time.deltaTime );
	}
	public virtual void Main () {}
	
	
}

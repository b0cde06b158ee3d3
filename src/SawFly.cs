/*
 * Moves the object along its local x axis at a constant speed, which defaults to 16 when still
 * zero at Start.
 */
using UnityEngine;
[System.Serializable]
public class SawFly : MonoBehaviour {

	private float speed;

	public virtual void Start () {
		
		if (speed == 0)
			speed = 16;
	}

	public virtual void Update () {

		transform.Translate(Vector3.right*Time.deltaTime*speed);
	}
	
	public virtual void SetSpeed (float spd) {
		this.speed = spd;
	}

	public virtual void Main () {}

}

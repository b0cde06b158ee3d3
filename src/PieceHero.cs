/*
 * After three seconds, removes this object's Rigidbody2D, TrailRenderer and DistanceJoint2D, then
 * this component.
 */
using UnityEngine;

[System.Serializable]
public class PieceHero : MonoBehaviour {
	public GameObject main, s1, s2;
	private float timer;

	public virtual void Update () {
		timer += Time.deltaTime;
		if (timer > 3) LetsDo();
		
	}

	public virtual void LetsDo(){
		Destroy(GetComponent<Rigidbody2D>());
		Destroy(GetComponent<Rigidbody2D>());
		Destroy(GetComponent<Rigidbody2D>());
		Destroy(GetComponent<TrailRenderer>());
		Destroy(GetComponent<TrailRenderer>());
		Destroy(GetComponent<TrailRenderer>());
		// DestroyImmediate takes the joint away within this frame, while Destroy calls take effect
		// only at the end of the frame.
		DestroyImmediate(GetComponent<DistanceJoint2D>());
		Destroy(GetComponent<DistanceJoint2D>());
		Destroy(this);
	}
	
	public virtual void Main () {
	}
		

}

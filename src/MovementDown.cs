/*
 * After LateStart seconds, moves the object along its local up axis at speed units per second; a
 * speed of 0 becomes -5, which moves it down.
 */
using UnityEngine;

[System.Serializable]
public class MovementDown : UnityEngine.MonoBehaviour {
    public float speed;
    public float LateStart;




    public void Start() {
		if (speed==0) {speed=-5;}
    }

    public void Update() {
		LateStart -= Time.deltaTime;
		if (LateStart < 0) {transform.Translate(Vector3.up * Time.deltaTime * speed);}
    }

    public void Main () {

    }
}

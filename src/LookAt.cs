/*
 * Turns the object about z each frame so its x axis points at main; Vector2.Angle is unsigned, so
 * the sign comes from whether main is above or below.
 */
using UnityEngine;

[System.Serializable]
public class LookAt : UnityEngine.MonoBehaviour {
    public GameObject main;




    public void Update() {
		float angle = Vector2.Angle(Vector2.right, main.transform.position - transform.position); transform.eulerAngles = new Vector3(0, 0, (transform.position.y >= main.transform.position.y ? -angle : angle));

    }

    public void Main () {

    }
}

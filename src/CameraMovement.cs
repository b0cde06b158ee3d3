/*
 * Eases the camera each frame toward the object named "face", closing 7% of the horizontal gap and
 * 15% of the vertical gap toward a point 2 units above it.
 */
using UnityEngine;

[System.Serializable]
public class CameraMovement : UnityEngine.MonoBehaviour {
	private GameObject hero;

	public void  Start (){
	}

	public void  Update (){
		// The lookup repeats each frame while the hero is absent, and the camera stays put until
		// it exists.
		if(!hero){hero = GameObject.Find("face"); if(!hero){return;}}
		Vector3 position = transform.position;
		position.x = transform.position.x - (transform.position.x - hero.transform.position.x) * 0.07f;
		transform.position = position;
		position.y = transform.position.y - (transform.position.y - hero.transform.position.y - 2) * 0.15f;
		transform.position = position;
	}

	public void  Main (){
		hero = GameObject.Find("face");
	}
}

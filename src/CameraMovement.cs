using UnityEngine;

[System.Serializable]
public class CameraMovement : UnityEngine.MonoBehaviour {
	private GameObject hero;

	public void  Start (){
	}

	/// <summary>
	/// The hero is looked up again whenever the reference is empty, for example after the hero
	/// object is destroyed.
	/// </summary>
	public void  Update (){
		if(!hero){hero = GameObject.Find("face"); if(!hero){return;}}
		// Each frame the camera closes 7% of the x gap and 15% of the y gap, aiming 2 units above
		// the hero. A 10 unit x gap becomes 9.3 after one frame.
		float tmp_x_0 = transform.position.x - (transform.position.x - hero.transform.position.x) * 0.07f;
		Vector3 tmp_position_0 = transform.position;
		float tmpRef_x_0;
		Vector3 tmpRef_position_0;
		tmp_position_0.x = tmpRef_x_0 = tmp_x_0;
		transform.position = tmpRef_position_0 = tmp_position_0;
		float tmp_y_0 = transform.position.y - (transform.position.y - hero.transform.position.y - 2) * 0.15f;
		Vector3 tmp_position_1 = transform.position;
		float tmpRef_y_0;
		Vector3 tmpRef_position_1;
		tmp_position_1.y = tmpRef_y_0 = tmp_y_0;
		transform.position = tmpRef_position_1 = tmp_position_1;
	}

	public void  Main (){
		hero = GameObject.Find("face");
	}
}

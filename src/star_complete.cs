using UnityEngine;

[System.Serializable]
public class star_complete : UnityEngine.MonoBehaviour {
    public float timer;




    public void Start() {

    }

    public void Update() {
		timer -= Time.deltaTime;
		// When the delay runs out, the star snaps to local x 0, starts ScaleUpPong, plays its
		// sound and removes this timer.
		if (!(timer >=0)) {
			int tmp_x_0 = 0;Vector3 tmp_localPosition_0 = transform.localPosition;float tmpRef_x_0;Vector3 tmpRef_localPosition_0;tmp_localPosition_0.x = tmpRef_x_0 = tmp_x_0;transform.localPosition = tmpRef_localPosition_0 = tmp_localPosition_0;
			gameObject.AddComponent<ScaleUpPong>();
			GetComponent<AudioSource>().Play();
			Destroy(this);
		}
    }

    public void Main () {

    }
}

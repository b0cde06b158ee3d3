/*
 * Once timer counts down past zero, snaps the object to local x 0, adds a ScaleUpPong, plays its
 * sound and removes this component so it all happens once.
 */
using UnityEngine;

[System.Serializable]
public class star_complete : UnityEngine.MonoBehaviour {
    public float timer;




    public void Start() {

    }

    public void Update() {
		timer -= Time.deltaTime;
		if (timer < 0) {
			Vector3 localPosition = transform.localPosition; localPosition.x = 0; transform.localPosition = localPosition;
			gameObject.AddComponent<ScaleUpPong>();
			GetComponent<AudioSource>().Play();
			Destroy(this);
		}
    }

    public void Main () {

    }
}

/*
 * Pauses the game on start, then destroys its object and resumes once face, which Main looks up,
 * rises above y 3.
 */
using UnityEngine;

[System.Serializable]
public class less2 : MonoBehaviour {
	private GameObject face;

	public virtual void Start () {
		Time.timeScale = 0f;
	}

	public virtual void Update () {
		if (face.transform.position.y > 3){
			Destroy(gameObject);
			Time.timeScale = 1f;
		}
	}

	public virtual void Main () {
		face = GameObject.Find("face");
	}
}

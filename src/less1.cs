/*
 * Pauses the game by setting Time.timeScale to 0, then resumes it and destroys its object once
 * face, which Main looks up, moves right of x_more (default -1.5).
 */
using UnityEngine;

[System.Serializable]
public class less1 : MonoBehaviour {
	public float x_more;
	private GameObject face;
	
	public virtual void Start () {
		if (x_more==0) x_more = -1.5f;
		Time.timeScale = 0f;
	}
	
	/// <summary>
	/// Update keeps running while timeScale is 0, so this check still fires.
	/// </summary>
	public virtual void Update () {
		if (face.transform.position.x > x_more){
			Time.timeScale = 1f;
			Destroy(gameObject);
		}
	}
	
	public virtual void Main () {
		face = GameObject.Find("face");
	}
}

/*
 * On the first left mouse click, destroys its object and sets Time.timeScale back to 1.
 */
using UnityEngine;

[System.Serializable]
public class lessClick : MonoBehaviour {

	public virtual void Update () {
		if (Input.GetMouseButtonDown(0)){
			Destroy(gameObject);
			Time.timeScale = 1f;
		}
	}

	public virtual void Main () {
	}
}

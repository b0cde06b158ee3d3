/*
 * Pauses the game by setting Time.timeScale to 0 on start; nothing here resumes it.
 */
using UnityEngine;

[System.Serializable]
public class less3 : MonoBehaviour {
	public virtual void Start () {
		Time.timeScale = 0f;
	}

	public virtual void Main () {
	}

}

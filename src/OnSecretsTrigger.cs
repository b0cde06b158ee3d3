/*
 * A secret remembered in PlayerPrefs under ID: removed on start if already found. GetSecret
 * records it, adds one to "Secrets", plays the sound on s_secret and destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class OnSecretsTrigger : MonoBehaviour {
	public string ID;

	public virtual void Start () {
		if (PlayerPrefs.GetInt(ID) == 1) Destroy(gameObject);
	}

	public virtual void GetSecret(){
		PlayerPrefs.SetInt(ID, 1);
		PlayerPrefs.SetInt("Secrets", PlayerPrefs.GetInt("Secrets") + 1);
		GameObject.Find("s_secret").GetComponent<AudioSource>().Play();
		Destroy(gameObject);
	}

	public virtual void Main () {
	}
}

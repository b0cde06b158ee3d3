/*
 * On any trigger entry, marks this level's secret as found in PlayerPrefs and raises SecretCount
 * only the first time for each level.
 */
using UnityEngine;
[System.Serializable]
public class SecretPoint : MonoBehaviour {

	public virtual void OnTriggerEnter2D (Collider2D coll) {
		if (PlayerPrefs.GetInt(Application.loadedLevelName+ "sec") == 0) {
			PlayerPrefs.SetInt(Application.loadedLevelName+ "sec",1);
			PlayerPrefs.SetInt("SecretCount",PlayerPrefs.GetInt("SecretCount") + 1);
		}
		Destroy(this);
	}
	public virtual void Main () {}

}

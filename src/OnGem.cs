/*
 * A collectible remembered in PlayerPrefs under ID. GetGem marks it taken, adds 5 to the "Gem"
 * total (1 when NoDestroy), plays the sound on s_gem and destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class OnGem : MonoBehaviour {
	public string ID;
	public bool NoDestroy;
	
	public virtual void Start () {
		// Taken gems are removed on load unless NoDestroy is set, so NoDestroy gems can be
		// collected again.
		if (!NoDestroy && PlayerPrefs.GetInt(ID) == 1) Destroy(gameObject);
	}

	public virtual void GetGem(){

		PlayerPrefs.SetInt(ID, 1);
		int gain = 5;
		if (NoDestroy) gain = 1;
		PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + gain);

		Debug.Log("GEM: "+PlayerPrefs.GetInt("Gem"));
		GameObject.Find("s_gem").GetComponent<AudioSource>().Play();
		Destroy(gameObject);
	}

	public virtual void Main () {
	}
}

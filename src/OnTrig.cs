/*
 * An invisible trigger that, when an object tagged Hero enters, spawns pref under the main camera
 * and destroys itself, so it fires only once.
 */
using UnityEngine;

[System.Serializable]
public class OnTrig : MonoBehaviour {
	public GameObject pref;

	public virtual void Start(){
		Destroy(GetComponent<SpriteRenderer>());
	}

	public virtual void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.tag == "Hero"){
			GameObject newBullet = Instantiate(pref, pref.transform.position,pref.transform.rotation);
			// As a child of the camera, the spawned object sits at local (-2.75, -1, 0) relative
			// to the view and follows it.
			newBullet.transform.parent = Camera.main.transform;
			newBullet.transform.localPosition = new Vector3(-2.75f,-1f,0f);
			Destroy(gameObject);
		}
	}
	public virtual void Main () {
	}
}

/*
 * Randomizes the horizontal local positions of named children of a generated segment when it
 * starts, and removes the segment once the hero is 40 units past it. The "links" and "plesen"
 * children are moved in Start. All other children go to RandomType, which acts only for type 1 and
 * moves the "spike" children. Before it is destroyed, the segment broadcasts AddNewEnemy to
 * "_SURVIVAL_GENERATION". Hero comes from Main, and Update needs it set.
 */
using UnityEngine;

[System.Serializable]
public class EmptyGeneration : UnityEngine.MonoBehaviour {
    private GameObject Hero;
    public int type;




    public void Start() {

		foreach (Transform child  in transform) {

			if (child.name=="links1"){
				// Integer Random.Range excludes its maximum, so x is one of 0 to 10.
				Vector3 localPosition = child.localPosition; localPosition.x = Random.Range(0,11); child.localPosition = localPosition;continue;
			}
			if (child.name=="links2"){
				// x is one of 1 to 8.
				Vector3 localPosition = child.localPosition; localPosition.x = Random.Range(1,9); child.localPosition = localPosition;continue;
			}
			if (child.name=="links3"){
				// x is one of -1 to 9.
				Vector3 localPosition = child.localPosition; localPosition.x = Random.Range(-1,10); child.localPosition = localPosition;continue;
			}
			if (child.name=="plesen1"){
				Vector3 localPosition = child.localPosition; localPosition.x = Random.Range(0,11); child.localPosition = localPosition;continue;
			}
			if (child.name=="plesen2"){
				Vector3 localPosition = child.localPosition; localPosition.x = Random.Range(0,11); child.localPosition = localPosition;continue;
			}
			if (child.name=="plesen3"){
				Vector3 localPosition = child.localPosition; localPosition.x = Random.Range(0,11); child.localPosition = localPosition;continue;
			}
			RandomType(child.gameObject);
		}
    }

	public void RandomType (GameObject child) {
		 // Any other type leaves every child in place.
		 if (type==1){ if(child.name=="spike1"){
				Vector3 localPosition = child.transform.localPosition; localPosition.x = Random.Range(0,11); child.transform.localPosition = localPosition;
			}
			if (child.name=="spike2"){
				Vector3 localPosition = child.transform.localPosition; localPosition.x = Random.Range(0,11); child.transform.localPosition = localPosition;
			}
			if (child.name=="spike3"){
				Vector3 localPosition = child.transform.localPosition; localPosition.x = Random.Range(0,11); child.transform.localPosition = localPosition;
			}
			if (child.name=="spike4"){
				Vector3 localPosition = child.transform.localPosition; localPosition.x = Random.Range(0,11); child.transform.localPosition = localPosition;
			}
			if (child.name=="spike5"){
				Vector3 localPosition = child.transform.localPosition; localPosition.x = Random.Range(0,11); child.transform.localPosition = localPosition;}
		}
	}

	public void Update() {
		// With the hero at x 100, the segment is removed once its x falls below 60.
		if (transform.position.x < Hero.transform.position.x-40) { GameObject.Find("_SURVIVAL_GENERATION").BroadcastMessage("AddNewEnemy");Destroy(gameObject); }
	}

    public void Main () {
        Hero = GameObject.Find("face");
    }
}

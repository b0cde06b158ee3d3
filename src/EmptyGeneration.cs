using UnityEngine;

[System.Serializable]
public class EmptyGeneration : UnityEngine.MonoBehaviour {
    private GameObject Hero;
    public int type;




    public void Start() {

		// Named decoration children get a random local x in a fixed integer range. Random.Range
		// with ints excludes the upper bound, so 0 to 11 gives 0 to 10.
		foreach (Transform child  in transform) {

			if (child.name=="links1"){
				int tmp_x_0 = Random.Range(0,11);Vector3 tmp_localPosition_0 = child.transform.localPosition;float tmpRef_x_0;Vector3 tmpRef_localPosition_0;tmp_localPosition_0.x = tmpRef_x_0 = tmp_x_0;child.transform.localPosition = tmpRef_localPosition_0 = tmp_localPosition_0;continue;
			}
			if (child.name=="links2"){
				int tmp_x_1 = Random.Range(1,9);Vector3 tmp_localPosition_1 = child.transform.localPosition;float tmpRef_x_1;Vector3 tmpRef_localPosition_1;tmp_localPosition_1.x = tmpRef_x_1 = tmp_x_1;child.transform.localPosition = tmpRef_localPosition_1 = tmp_localPosition_1;continue;
			}
			if (child.name=="links3"){
				int tmp_x_2 = Random.Range(-1,10);Vector3 tmp_localPosition_2 = child.transform.localPosition;float tmpRef_x_2;Vector3 tmpRef_localPosition_2;tmp_localPosition_2.x = tmpRef_x_2 = tmp_x_2;child.transform.localPosition = tmpRef_localPosition_2 = tmp_localPosition_2;continue;
			}
			if (child.name=="plesen1"){
				int tmp_x_3 = Random.Range(0,11);Vector3 tmp_localPosition_3 = child.transform.localPosition;float tmpRef_x_3;Vector3 tmpRef_localPosition_3;tmp_localPosition_3.x = tmpRef_x_3 = tmp_x_3;child.transform.localPosition = tmpRef_localPosition_3 = tmp_localPosition_3;continue;
			}
			if (child.name=="plesen2"){
				int tmp_x_4 = Random.Range(0,11);Vector3 tmp_localPosition_4 = child.transform.localPosition;float tmpRef_x_4;Vector3 tmpRef_localPosition_4;tmp_localPosition_4.x = tmpRef_x_4 = tmp_x_4;child.transform.localPosition = tmpRef_localPosition_4 = tmp_localPosition_4;continue;
			}
			if (child.name=="plesen3"){
				int tmp_x_5 = Random.Range(0,11);Vector3 tmp_localPosition_5 = child.transform.localPosition;float tmpRef_x_5;Vector3 tmpRef_localPosition_5;tmp_localPosition_5.x = tmpRef_x_5 = tmp_x_5;child.transform.localPosition = tmpRef_localPosition_5 = tmp_localPosition_5;continue;
			}
			// Every other child is handed to RandomType, which only acts when type is 1.
			RandomType(child.gameObject);
		}
    }

	public void RandomType (GameObject child) {
		 // Spikes named spike1 to spike5 get a random local x from 0 to 10. Other names are left
		 // alone.
		 if (type==1){ if(child.name=="spike1"){
				int tmp_x_0 = Random.Range(0,11);Vector3 tmp_localPosition_0 = child.transform.localPosition;float tmpRef_x_0;Vector3 tmpRef_localPosition_0;tmp_localPosition_0.x = tmpRef_x_0 = tmp_x_0;child.transform.localPosition = tmpRef_localPosition_0 = tmp_localPosition_0;
			}
			if (child.name=="spike2"){
				int tmp_x_1 = Random.Range(0,11);Vector3 tmp_localPosition_1 = child.transform.localPosition;float tmpRef_x_1;Vector3 tmpRef_localPosition_1;tmp_localPosition_1.x = tmpRef_x_1 = tmp_x_1;child.transform.localPosition = tmpRef_localPosition_1 = tmp_localPosition_1;
			}
			if (child.name=="spike3"){
				int tmp_x_2 = Random.Range(0,11);Vector3 tmp_localPosition_2 = child.transform.localPosition;float tmpRef_x_2;Vector3 tmpRef_localPosition_2;tmp_localPosition_2.x = tmpRef_x_2 = tmp_x_2;child.transform.localPosition = tmpRef_localPosition_2 = tmp_localPosition_2;
			}
			if (child.name=="spike4"){
				int tmp_x_3 = Random.Range(0,11);Vector3 tmp_localPosition_3 = child.transform.localPosition;float tmpRef_x_3;Vector3 tmpRef_localPosition_3;tmp_localPosition_3.x = tmpRef_x_3 = tmp_x_3;child.transform.localPosition = tmpRef_localPosition_3 = tmp_localPosition_3;
			}
			if (child.name=="spike5"){
				int tmp_x_4 = Random.Range(0,11);Vector3 tmp_localPosition_4 = child.transform.localPosition;float tmpRef_x_4;Vector3 tmpRef_localPosition_4;tmp_localPosition_4.x = tmpRef_x_4 = tmp_x_4;child.transform.localPosition = tmpRef_localPosition_4 = tmp_localPosition_4;}
		}
	}

	public void Update() {
		// Once the chunk is 40 units behind the hero, it asks the generator for a new chunk and
		// removes itself.
		if (!(transform.position.x >=Hero.transform.position.x-40)) { GameObject.Find("_SURVIVAL_GENERATION").BroadcastMessage("AddNewEnemy");Destroy(gameObject); }
	}

    public void Main () {
        Hero = GameObject.Find("face");
    }
}

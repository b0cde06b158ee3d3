using UnityEngine;

[System.Serializable]
public class Translate : UnityEngine.MonoBehaviour {
    public string Rus;
    public string Eng;




    public void Start() {
		// The enum name is compared as text. Every language except Russian gets the English label.
		if(Application.systemLanguage + string.Empty=="Russian") {((TextMesh)GetComponent(typeof(TextMesh))).text = Rus;} else {((TextMesh)GetComponent(typeof(TextMesh))).text = Eng;}
		
    }

    public void Main () {

    }
}

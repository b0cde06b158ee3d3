/*
 * Sets the TextMesh text to Rus when the system language is Russian and to Eng for every other
 * language.
 */
using UnityEngine;

[System.Serializable]
public class Translate : UnityEngine.MonoBehaviour {
    public string Rus;
    public string Eng;




    public void Start() {
		if(Application.systemLanguage + string.Empty=="Russian") {GetComponent<TextMesh>().text = Rus;} else {GetComponent<TextMesh>().text = Eng;}
		
    }

    public void Main () {

    }
}

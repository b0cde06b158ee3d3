/*
 * Tints this object's sprite, and its trail if it has one, with the color at the saved "skin"
 * index in the color list on MainColor.
 */
using UnityEngine;

[System.Serializable]
public class ApplyColor : UnityEngine.MonoBehaviour {
	public GameObject MainColor;
	private int skin;


	public void  Start (){
		// PlayerPrefs returns 0 when no "skin" key is saved, so the first color is the default.
		skin = PlayerPrefs.GetInt("skin");
		GetComponent<SpriteRenderer>().color = MainColor.GetComponent<ColorCircleData>().colors[skin];
		if(GetComponent<TrailRenderer>()){
		GetComponent<TrailRenderer>().material.SetColor ("_EmisColor", MainColor.GetComponent<ColorCircleData>().colors[skin]);
		GetComponent<TrailRenderer>().startColor = MainColor.GetComponent<ColorCircleData>().colors[skin];
		GetComponent<TrailRenderer>().endColor = MainColor.GetComponent<ColorCircleData>().colors[skin];}
	}

	public void  Update (){
	}

	public void  Main (){
		MainColor = GameObject.Find("MainColor");
	}
}

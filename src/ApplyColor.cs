using UnityEngine;

[System.Serializable]
public class ApplyColor : UnityEngine.MonoBehaviour {
	public GameObject MainColor;
	private int skin;


	/// <summary>
	/// Reads the saved skin index and uses it directly into the colour table, so it must stay below
	/// the length of colors. With no saved value the index is 0.
	/// </summary>
	public void  Start (){
		skin = PlayerPrefs.GetInt("skin");
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = ((ColorCircleData)MainColor.GetComponent(typeof(ColorCircleData))).colors[skin];
		// The trail colours are only set when a TrailRenderer is attached, and plain sprites skip
		// that block.
		if(((TrailRenderer)GetComponent(typeof(TrailRenderer)))){
		((TrailRenderer)GetComponent(typeof(TrailRenderer))).material.SetColor ("_EmisColor", ((ColorCircleData)MainColor.GetComponent(typeof(ColorCircleData))).colors[skin]);
		((TrailRenderer)GetComponent(typeof(TrailRenderer))).startColor = ((ColorCircleData)MainColor.GetComponent(typeof(ColorCircleData))).colors[skin];
		((TrailRenderer)GetComponent(typeof(TrailRenderer))).endColor = ((ColorCircleData)MainColor.GetComponent(typeof(ColorCircleData))).colors[skin];}
	}

	public void  Update (){
	}

	public void  Main (){
		MainColor = GameObject.Find("MainColor");
	}
}

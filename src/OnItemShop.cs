/*
 * A shop entry whose GameObject name must be a number, used as skin index, colour index and as the
 * PlayerPrefs key "s" plus name. Start fills the price text and tints the skin child, ClickSkin
 * selects an owned skin or buys it, and Update marks the selected entry green.
 */
using UnityEngine;

[System.Serializable]
public class OnItemShop : MonoBehaviour {
	public GameObject MainColor;
	public int price;
	private GameObject t_price;

	private GameObject skin;
	private int haveit;
	public virtual void Start(){
		foreach(Transform child in transform) {
			if(child.name == "t_price"){
				t_price = child.gameObject;
				t_price.GetComponent<TextMesh>().text = ""+price;
			}
			if(child.name == "skin"){
				skin = child.gameObject;
			}
		}

		// Owned skins lose their price label.
		if(PlayerPrefs.GetInt("s"+gameObject.name) == 1){
			Destroy(t_price);
			haveit = 1;
		}

		// The name must parse as an int within the range of the colors array on MainColor.
		skin.GetComponent<SpriteRenderer>().color = MainColor.GetComponent<ColorCircleData>().colors[int.Parse(gameObject.name)];

	}

	public virtual void Update(){
		// Resetting to white each frame leaves only the currently selected entry green.
		GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f);

		if(PlayerPrefs.GetInt("skin") == int.Parse(gameObject.name) ){
			GetComponent<SpriteRenderer>().color = new Color(0f,1f,0f);
		}
	}


	/// <summary>
	/// An unowned skin costing more than the stored "Gem" count does nothing.
	/// </summary>
	public virtual void ClickSkin(){
		if(haveit == 1){
			PlayerPrefs.SetInt("skin", int.Parse(gameObject.name));
		}
		else
		if(PlayerPrefs.GetInt("Gem") >= price){
			PlayerPrefs.SetInt("skin", int.Parse(gameObject.name) );
			PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") - price  );
			PlayerPrefs.SetInt("s"+gameObject.name, 1);
			// Lets components under menu react after the "Gem" total drops.
			GameObject.Find("menu").BroadcastMessage("UpdateStaticMenu");
			Destroy(t_price);
			haveit = 1;
		}
	}

	public virtual void Main(){
		MainColor = GameObject.Find("MainColor");
	}

}

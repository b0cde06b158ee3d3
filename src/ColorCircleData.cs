/*
 * Holds the color list that ApplyColor indexes by the saved skin number.
 */
using UnityEngine;

[System.Serializable]
public class ColorCircleData : UnityEngine.MonoBehaviour {
	public Color[] colors;

	public void  Start (){
	}

	public void  Update (){
	}

	public void  Main (){
	}
}

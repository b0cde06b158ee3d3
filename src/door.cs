/*
 * Slides wall in local y. Open sets go, lowering wall at 1.5 per second until it is below minY,
 * then destroys wall and this component. OpenPress and ClosePress set side to lower wall to minY
 * or raise it back to its starting y at 1.7 per second, and side returns to 0 once it arrives.
 */
using UnityEngine;

[System.Serializable]
public class door : MonoBehaviour {
	public GameObject wall;
	public float minY;
	private float maxY;
	private int go;
	/// <summary>
	/// 0 is idle, 1 lowers and 2 raises.
	/// </summary>
	public int side;

	public virtual void Start () {
		// The starting height is the limit for raising.
		maxY = wall.transform.localPosition.y;
	}

	public virtual void Update () {
		if (go == 1){
			wall.transform.localPosition  = new Vector3(wall.transform.localPosition.x, wall.transform.localPosition.y - Time.deltaTime * 1.5f ,wall.transform.localPosition.z);
			if (wall.transform.localPosition.y < minY){
				// Both destructions wait until the end of the frame, so the side checks below can
				// still read wall this frame.
				Destroy(this);
				Destroy(wall);
			}
		}

		if (side == 1){
			wall.transform.localPosition = new Vector3(wall.transform.localPosition.x, wall.transform.localPosition.y - Time.deltaTime * 1.7f ,wall.transform.localPosition.z);
			if (wall.transform.localPosition.y<minY){
				wall.transform.localPosition = new Vector3(wall.transform.localPosition.x, minY ,wall.transform.localPosition.z);
				side = 0;
			}
		}

		if (side==2){
			wall.transform.localPosition = new Vector3(wall.transform.localPosition.x, wall.transform.localPosition.y + Time.deltaTime * 1.7f ,wall.transform.localPosition.z);
			if (wall.transform.localPosition.y > maxY){
				wall.transform.localPosition = new Vector3(wall.transform.localPosition.x, maxY ,wall.transform.localPosition.z);
				side = 0;
			}
		}
	}

	public virtual void Open(){
		go = 1;
	}
	public virtual void OpenPress(){
		side = 1;	
	}
	public virtual void ClosePress(){
		side = 2;	
	}

	public virtual void Main(){

	}
		

}

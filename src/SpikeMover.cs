/*
 * Moves the object between local y -2.7 and its starting y at 25 units per second: lowered for
 * timeSleep seconds, then raised for timeActive seconds, repeating. timer counts time in the
 * current phase, and side 0 means lowering while 1 means raising.
 */
using UnityEngine;

[System.Serializable]
public class SpikeMover : MonoBehaviour {
	private float maxY;
	public float timeSleep;
	public float timeActive;
	private int side;
	private float timer;

	public virtual void Start () {
		// The placed height becomes the raised limit, and the object starts lowered.
		maxY = transform.localPosition.y;
		transform.localPosition = new Vector3(transform.localPosition.x, -2.7f,transform.localPosition.z);
	}
	
	public virtual void Update () {
		timer += Time.deltaTime;
		if (side == 0){
			
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - Time.deltaTime * 25 ,transform.localPosition.z);
			// Clamped so it rests at -2.7; from a raised y of 0 the trip takes 0.108 seconds.
			if (transform.localPosition.y <  -2.7f){
				transform.localPosition = new Vector3(transform.localPosition.x, -2.7f ,transform.localPosition.z);
			}

			// The phase timer resets on each switch, so the durations do not include the travel
			// time.
			if (timer > timeSleep){
				side = 1;
				timer = 0;
			}
		}else{
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + Time.deltaTime * 25 ,transform.localPosition.z);
			if (transform.localPosition.y > maxY){
				transform.localPosition = new Vector3(transform.localPosition.x, maxY ,transform.localPosition.z);
			}

			if (timer > timeActive){
				side = 0;
				timer = 0;
			}

		}
	}
	public virtual void Main () {
	}
}

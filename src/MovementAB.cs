/*
 * Moves the object back and forth between its starting position and the position of a child named
 * EndPoint, at speed units per second. Each time it nearly arrives, Resets swaps the two ends and
 * restarts the clock.
 */
using UnityEngine;

[System.Serializable]
public class MovementAB : MonoBehaviour {
	private Vector3 startMarker;
	private Vector3 endMarker;
	public float speed; 
	private float startTime;
	private float journeyLength;

	public virtual void Start(){
		startMarker = transform.position;
		// Without an EndPoint child, endMarker stays at the zero vector.
		foreach ( Transform child in transform){
			if (child.name=="EndPoint"){
				endMarker = child.position;
				Destroy(child.gameObject);
			}
		}
		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker, endMarker);
	}

	public virtual void Update () {

		float distCovered = (Time.time - startTime) * speed;
		// The fraction is elapsed distance over total length; Lerp clamps it to 1.
		float fractionOfJourney = distCovered / journeyLength;
		Debug.Log(fractionOfJourney);
		transform.position = Vector3.Lerp(startMarker, endMarker, fractionOfJourney);
		// For example, with length 10 and speed 2 the swap comes after 4.95 seconds, just short of
		// the end.
		if (fractionOfJourney > 0.99f){
			Resets();
		}
	}

	/// <summary>
	/// Swaps the ends and restarts timing so Update lerps back from where it arrived.
	/// </summary>
	public virtual void Resets(){
		Vector3 a = startMarker;
		startMarker = endMarker;
		endMarker = a;
		startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker, endMarker);
	}
	
	public virtual void Main () {
	}
		
}

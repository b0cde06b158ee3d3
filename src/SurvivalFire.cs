/*
 * Moves a hazard rightward at a speed that rises from 6 to a cap of 10, keeps it at most 20 units
 * behind the object named face, and spawns saw copies behind it at random intervals.
 */
using UnityEngine;
[System.Serializable]
public class SurvivalFire : MonoBehaviour {

	private float speed;
	
	private	float timer;
	private	float timer2;
	public	GameObject saw;
	
	private	GameObject Hero;
	
	public virtual void Start () {
		
		if (speed == 0)
			speed = 6;
		
		timer = 3;
	}

	public virtual void Update () {

		// Speed grows by 0.1 per second, so from 6 it reaches the cap of 10 after 40 seconds.
		speed += Time.deltaTime*0.1f;
		
		if (speed	> 10)
			speed = 10;
		
		transform.Translate(Vector3.right*Time.deltaTime*speed);
		
		// Hero is assigned only by Main, so Main must run before Update reads it here.
		if(transform.position.x<Hero.transform.position.x-20){
			
			var pos=transform.position;
			pos.x=Hero.transform.position.x-20;
			transform.position=pos;
		}
		
		timer -= Time.deltaTime;
		
		if (timer < 0){
			// Saws appear 15 units behind and 0 to 5 units above; the first one comes after 3
			// seconds.
			GameObject.Instantiate(saw,transform.position+new Vector3(-15,Random.Range(0f,5f),0),saw.transform.rotation);
			timer = Random.Range(0.9f,4.5f);
		}
	}
	
	public virtual void SetSpeed (float spd) {
		this.speed = spd;
	}
	
	public virtual void Main () {
		
		Hero = GameObject.Find("face");
	}

}

/*
 * Drives the player body with physics. FixedUpdate reads the jump button and the horizontal axis:
 * a jump zeroes velocity and pushes up, steering rotates heroMover and translates the body.
 * Collision callbacks set shared state (jump, side_jump, timer_coll, CollEntered) for floor, wall
 * and ceiling contacts, and FixedUpdate reads it back. Weight drops with each jump and rises with
 * health pickups, and sets the body scale and the oil bar. Triggers handle pickups and the finish,
 * and a Killer collision ends the run.
 */
using UnityEngine;

[System.Serializable]
public class Control_face : UnityEngine.MonoBehaviour {
    public GameObject joyRight;
    public GameObject partSplash;
    public GameObject partSplashBig;
    public GameObject HeroPiece;
    public bool NoHeroPiece;
    public GameObject heroMover;
    public GameObject eye;
    private float xImp;
    public float Speed;
    public int side_jump;
    /// <summary>
    /// 0 means standing on something, 1 means a jump is pending this step, and 2 means airborne
    /// with no jump left.
    /// </summary>
    private int jump;
    private int side_eye;
    public float weght;
    private GameObject CollEntered;
    private float timer_coll;
    private float timer_move;
    private float timer_velo;
    private float h2 = 100;
    private float jump_delay;
    private GameObject s_hlup1;
    private GameObject s_hlup2;
    private GameObject s_hlup3;
    /// <summary>
    /// Flips between 0 and 1 on each jump to alternate two splash sounds.
    /// </summary>
    private int s_hlup;




    public void Start() {
        jump = 2;
        if (Speed==0) {Speed=7;}
        // Weight always starts full, whatever the inspector holds.
        weght=100;

        side_eye = 1;
        // The detached eye no longer inherits the body's rotation or scale; its position is copied
        // each step instead.
        eye.transform.parent = null;
    }

    public void FixedUpdate() {
        jump_delay -=Time.fixedDeltaTime;
        eye.transform.position = transform.position;
		timer_velo -=Time.fixedDeltaTime;
		// A jump is queued only after touching a surface (jump not 2) with weight left, and no
		// sooner than 0.15 s after the last one.
		if (joyRight.active && jump_delay < 0) {if (jump != 2 && weght>0) {jump = 1;} BroadcastMessage("AnimateState", 1);}
		// Each jump costs 5 weight unless NoHeroPiece is set; velocity is zeroed first so every
		// jump has the same height.
		if (jump == 1) {jump = 2;if(!NoHeroPiece){CorrectWight(-5);} Instantiate(partSplash, transform.position, transform.rotation); if(!NoHeroPiece){Instantiate(HeroPiece, transform.position, transform.rotation);} s_hlup = 1 - s_hlup; if(s_hlup==1){s_hlup1.GetComponent<AudioSource>().Play();} if(s_hlup==0){s_hlup2.GetComponent<AudioSource>().Play();} GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity * 0; GetComponent<Rigidbody2D>().AddForce(transform.up * 950);
				// A wall jump adds 400 force away from the wall; timer_velo then keeps steering
				// from zeroing that x velocity for 0.2 s.
				if(side_jump!=0){GetComponent<Rigidbody2D>().AddForce(transform.up * 85);
					GetComponent<Rigidbody2D>().AddForce(transform.right * 400 * side_jump);
					timer_velo = 0.2F;}
				// Jumping while clinging blocks steering translation for 0.2 s, and the cling
				// ends.
				if(timer_coll>0) {timer_move=0.2F;}timer_coll = -1; jump_delay=0.15F;}
		if (CnControls.CnInputManager.GetAxis("Horizontal") != 0 ) 
            {BroadcastMessage("AnimateState", 1); xImp = CnControls.CnInputManager.GetAxis("Horizontal"); Vector3 moverAngles = heroMover.transform.localEulerAngles; moverAngles.z = heroMover.transform.localEulerAngles.z - xImp * Time.fixedDeltaTime * 500; heroMover.transform.localEulerAngles = moverAngles;
			// Horizontal velocity is cleared so sideways motion comes only from the Translate
			// below.
			if(timer_velo < 0){Vector2 velocity = GetComponent<Rigidbody2D>().velocity; velocity.x = 0; GetComponent<Rigidbody2D>().velocity = velocity;}
		
		if (xImp < 0) 
			{side_eye = -1;if(eye.transform.localScale.x > 0){Vector3 eyeScale = eye.transform.localScale; eyeScale.x = eye.transform.localScale.x * -1; eye.transform.localScale = eyeScale; }} 
		else
			{if(eye.transform.localScale.x < 0){Vector3 eyeScale = eye.transform.localScale; eyeScale.x = eye.transform.localScale.x * -1; eye.transform.localScale = eyeScale; }side_eye = 1;}}else {BroadcastMessage("AnimateState", 0); xImp *= 0.9F;}
		timer_move -= Time.fixedDeltaTime;
		// Moves along the local x axis; xImp 1 with Speed 7 at a 0.02 s step gives 0.14 units.
		if (timer_move < 0) {transform.Translate(new Vector3(xImp, 0, 0) * (Speed * Time.fixedDeltaTime));}
		// While clinging, velocity falls to 70% each step, which gives a slow slide down the wall.
		if (timer_coll < 0) {side_jump=0;} else {GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity * 0.7F ;timer_coll -= Time.deltaTime;}
    }

	/// <summary>
	/// Weight is clamped to 0–100 and scale is 0.65 + weight/500, so 100 gives 0.85 and 50 gives
	/// 0.75.
	/// </summary>
	public void CorrectWight (float c) {
		weght += c;
		if (weght < 0) {weght=0;}
		if (weght > 100) {weght=100;}
		transform.localScale = new Vector3(0.65F + weght /500, 0.65F + weght /500, 0.65F + weght /500);
		Vector3 oilScale = GameObject.Find("oil_dinamic").transform.localScale; oilScale.x = weght / 100f; GameObject.Find("oil_dinamic").transform.localScale = oilScale;
	}

    public void OnTriggerEnter2D(Collider2D coll) {
        // Removes the pickup's root, two parents above the trigger.
        if (coll.gameObject.name == "trigHealth") {CorrectWight(5); Destroy(coll.transform.parent.parent.gameObject); Instantiate(partSplash, transform.position, transform.rotation);}
        if (coll.gameObject.tag == "Finish") {Camera.main.BroadcastMessage("SetFinish", 1);}
        // Destroy takes effect after the frame, so the broadcast still reaches the collected
        // object.
        if (coll.gameObject.tag == "Gem") {Destroy(coll.gameObject); coll.BroadcastMessage("GetGem");}
        if (coll.gameObject.tag == "Secret") {Destroy(coll.gameObject); coll.BroadcastMessage("GetSecret");}
    }

	public void OnCollisionExit2D(Collision2D coll) {
		// Leaving the surface that set the state last leaves no jump, and cuts any cling to 0.2 s.
		if(CollEntered == coll.gameObject) {if(timer_coll>0){timer_coll=0.2F;}jump=2;}
	}

	public void OnCollisionStay2D(Collision2D coll) {
		foreach (ContactPoint2D contact in coll.contacts) { Vector2 point = contact.point;
			// A contact more than 0.25 below the center counts as ground each physics step.
			if(point.y<transform.position.y-0.25F){jump=0;side_jump=0;timer_coll=-1;CollEntered = coll.gameObject;}
		}
	}

	public void OnCollisionEnter2D(Collision2D coll) {
		if(coll.gameObject.tag == "Killer"){Instantiate(partSplashBig, transform.position, transform.rotation); Camera.main.BroadcastMessage("SetDead", 1);Destroy(gameObject.transform.parent.gameObject);s_hlup1.GetComponent<AudioSource>().Play();}
	    foreach (ContactPoint2D contact in coll.contacts) { Vector2 point = contact.point;
            // A contact over 0.2 to the side and within 0.2 vertically is a wall; side_jump points
            // away from it.
            if ((point.x > transform.position.x + 0.2F) || (point.x < transform.position.x - 0.2F)) {
                if (point.y<transform.position.y + 0.2F && point.y > transform.position.y - 0.2F) {
                    // Wall grabs are ignored for 0.15 s after a jump so the wall just left can't
                    // catch the body again.
                    if (jump_delay<0) {
                    jump=0;GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity * 0 ;
                    if (point.x > transform.position.x){side_jump=-1;}
                    if (point.x < transform.position.x){side_jump=1;}
                    timer_coll = 0.4F;
                    CollEntered = coll.gameObject;}
                }
            }
            if (point.y<transform.position.y-0.25F){jump=0;side_jump=0;timer_coll=-1;CollEntered = coll.gameObject;}
            // Ceiling hits stop the body and start the 0.4 s damping, but grant no jump.
            if (point.y>transform.position.y+0.25F){ GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity * 0 ;
                    timer_coll = 0.4F;
                        CollEntered = coll.gameObject;}
            }
	}
    public void Main () {
        heroMover = GameObject.Find("hero_mover");
        s_hlup1 = GameObject.Find("s_hlup1");
        s_hlup2 = GameObject.Find("s_hlup2");
        s_hlup3 = GameObject.Find("s_hlup3");
    }

	}

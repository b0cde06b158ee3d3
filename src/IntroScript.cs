/*
 * Runs a timed intro: at 15 s it adds an AlphaBgSdw to "bpixel" with speed 0.05 and alphas 0, at
 * 42 s another with speed 0.1 and alphas 1, and at 54 s it removes this object's MovementDown.
 */
using UnityEngine;

[System.Serializable]
public class IntroScript : UnityEngine.MonoBehaviour {
    public float timer;
    private int step;




    public void Start() {

    }

    public void Update() {
		timer += Time.deltaTime;
		// The step counter lets each stage fire once, in order, even though timer keeps growing.
		if (timer > 15 && step == 0) {step = 1;GameObject.Find("bpixel").AddComponent<AlphaBgSdw>();GameObject.Find("bpixel").GetComponent<AlphaBgSdw>().speed = 0.05F;GameObject.Find("bpixel").GetComponent<AlphaBgSdw>().alphas = 0;}
		if (timer > 42 && step == 1) {step = 2;GameObject.Find("bpixel").AddComponent<AlphaBgSdw>();GameObject.Find("bpixel").GetComponent<AlphaBgSdw>().speed = 0.1F;GameObject.Find("bpixel").GetComponent<AlphaBgSdw>().alphas = 1;}
		if (timer > 54 && step == 2) {step = 3;Destroy(GetComponent<MovementDown>());}
    }

    public void Main () {

    }
}

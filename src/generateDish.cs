/*
 * When it starts, builds a chain of count_segment clones of "s1" under "face", each smaller and on
 * a longer DistanceJoint2D than the one before.
 */
using UnityEngine;

[System.Serializable]
public class generateDish : UnityEngine.MonoBehaviour {
    private GameObject face;
    private GameObject s1;
    public int count_segment;
    private float dest_segment;
    private float size_segment;
    private float dest_segment2;
    private float size_segment2;
    private GameObject g1;
    private int tab;




	// Use this for initialization
	public void Start () {
		size_segment = 0.9F;
		// With 4 segments, distances go 0.125, 0.25, 0.375, 0.5 and sizes shrink by 0.17: 0.9,
		// 0.73, 0.56, 0.39.
		dest_segment2 = 0.5F / count_segment;
		dest_segment = dest_segment2;
		size_segment2 =  (size_segment-0.22F) / count_segment;
		while (count_segment>0) {
			GameObject Clone = Instantiate(s1, s1.transform.position, s1.transform.rotation);
			Clone.GetComponent<DistanceJoint2D>().distance = dest_segment;
			Clone.transform.localScale = new Vector3(size_segment, size_segment, size_segment);
			Clone.transform.parent = face.transform;
			// Even clones become the anchor g1, and each odd clone joins its joint to the even
			// clone just before it.
			if(tab==0){g1 = Clone;} else {Clone.GetComponent<DistanceJoint2D>().connectedBody = g1.GetComponent<Rigidbody2D>();}
			tab = 1 - tab;
			size_segment = size_segment - size_segment2;
			dest_segment = dest_segment + dest_segment2;
			// The loop uses up count_segment, which is 0 afterwards.
			count_segment--;}
	}
	
	// Update is called once per frame
	public void Update () {
	}

    public void Main () {
        face = GameObject.Find("face");
        s1 = GameObject.Find("s1");
    }
}

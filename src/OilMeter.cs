using UnityEngine;

[System.Serializable]
public class OilMeter : UnityEngine.MonoBehaviour {
    public GameObject oil;




    public void SetWeights(int w) {
        // The bar's x scale is the weight as a fraction of 100.
		Vector3 localScale = oil.transform.localScale; localScale.x = w / 100f; oil.transform.localScale = localScale;
    }

    public void Main () {

    }
}

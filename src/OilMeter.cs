using UnityEngine;

[System.Serializable]
public class OilMeter : UnityEngine.MonoBehaviour {
    public GameObject oil;




    public void SetWeights(int w) {
        // The bar's x scale is the weight as a fraction of 100.
        float scale = w /100f;
		Vector3 localScale = oil.transform.localScale; localScale.x = scale; oil.transform.localScale = localScale;
    }

    public void Main () {

    }
}

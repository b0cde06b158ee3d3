using UnityEngine;

[System.Serializable]
public class OilMeter : UnityEngine.MonoBehaviour {
    public GameObject oil;




    public void SetWeights(int w) {
        // The bar's x scale is the weight as a fraction of 100.
        float scale = w /100f;
		float tmp_x_0 = scale;Vector3 tmp_localScale_0 = oil.transform.localScale;float tmpRef_x_0;Vector3 tmpRef_localScale_0;tmp_localScale_0.x = tmpRef_x_0 = tmp_x_0;oil.transform.localScale = tmpRef_localScale_0 = tmp_localScale_0;
    }

    public void Main () {

    }
}

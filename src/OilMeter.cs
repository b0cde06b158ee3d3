using UnityEngine;

[System.Serializable]
public class OilMeter : UnityEngine.MonoBehaviour {
    public GameObject oil;




    public void SetWeights(int w) {
        // This uses integer division, so any w below 100 gives a scale of 0.
        int scale = w /100;
		float tmp_x_0 = scale;Vector3 tmp_localScale_0 = oil.transform.localScale;float tmpRef_x_0;Vector3 tmpRef_localScale_0;tmp_localScale_0.x = tmpRef_x_0 = tmp_x_0;oil.transform.localScale = tmpRef_localScale_0 = tmp_localScale_0;
    }

    public void Main () {

    }
}

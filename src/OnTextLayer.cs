/*
 * Holds a single SortingOrder value; its shown method does nothing with it.
 */
using UnityEngine;

[System.Serializable]
public class OnTextLayer : UnityEngine.MonoBehaviour {
    public int SortingOrder;




    public void Main () {

    }
}

/*
 * Places five randomly chosen enemy prefabs along the x axis at start, spaced 14 units apart.
 */
using UnityEngine;
[System.Serializable]
public class SurvivalGeneration : MonoBehaviour {

	public GameObject [] enemy;

	private int x;
	
	public virtual void Start () {
		
		x += 14;
		AddNewEnemy(); 
		AddNewEnemy(); 
		AddNewEnemy(); 
		AddNewEnemy(); 
		AddNewEnemy();
	}

	public virtual void Update () {}

	// This function instantiates enemies at a certain position
	public virtual void AddNewEnemy () {
		
		var index = Random.Range(0, enemy.Length);
		Instantiate(enemy[index],new Vector3(x,0,0),enemy[index].transform.rotation);
		// Advancing x spaces the enemies 14 units apart: 14, 28, 42, 56 and 70.
		x += 14;
	}
	
	public virtual void Main () {}
}

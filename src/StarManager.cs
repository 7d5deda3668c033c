/*
 * Spawns up to four star field prefabs once at start, and only if showStars is set.
 */
using UnityEngine;

public class StarManager : MonoBehaviour {
	
	public bool showStars;
	public int howManyStars = 2;
	
	// Use this for initialization
	void Start()
	{
		StartStars(howManyStars);
	}
	
	private void StartStars(int amount)
	{	
		if (showStars == true)
		{
			// Each count instantiates that many prefabs in order, so 2 gives prefabs 1 and 2; a
			// count outside 1 to 4 spawns nothing.
			switch(amount)
			{
			case 1:
			    Instantiate(starFieldPrefab1);
				break;
			case 2:
			    Instantiate(starFieldPrefab1);
			    Instantiate(starFieldPrefab2);					
				break;
			case 3:
			    Instantiate(starFieldPrefab1);
			    Instantiate(starFieldPrefab2);
			    Instantiate(starFieldPrefab3);					
				break;
			case 4:
			    Instantiate(starFieldPrefab1);
			    Instantiate(starFieldPrefab2);
			    Instantiate(starFieldPrefab3);
			    Instantiate(starFieldPrefab4);					
				break;
			}
		}
	}
	
	public GameObject starFieldPrefab1;
	public GameObject starFieldPrefab2;
	public GameObject starFieldPrefab3;
	public GameObject starFieldPrefab4;
}

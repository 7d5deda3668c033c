/*
 * Keeps a grid end material tinted to the scene's ambient light and refreshes the list of grid
 * objects each turn. Both are driven by Messenger broadcasts registered in Awake, and all of them
 * are removed together on "messengers off".
 */
using UnityEngine;

[AddComponentMenu("Scripts/Board/BoardManager")]
public class BoardManager : MonoBehaviour {
	
	// local
	private int players;
	private int player1pieces;
	private int player2pieces;
	private int player3pieces;
	private int player4pieces;
	
	// set in Inspector
	public bool selfAttack;
	public bool usePowerups;
	public bool usePowerupLight;
	public GameObject powerupPrefab;
	public Material gridBasicMat;
	public Material gridHoverMat;
	public Material gridDest1Mat;
	public Material gridDest2Mat;
	public Material gridDest3Mat;
	public Material gridDest4Mat;
	public Material gridEndMat;
	private Color gridEndColor;
	public float gridHeight;
	public float gridEndHeight;
	public float gridDestHeight;
	public float randomGridChance;
	public int randomGridSpeed;
	
	/// <summary>
	/// Refilled on every "turn info" broadcast with all objects tagged "grid", so it reflects grids
	/// added or removed since the previous turn.
	/// </summary>
	public GameObject[] grids;
	
	// Use this for initialization
	void Awake () {
		Messenger<float, float, float>.AddListener("ambient light", AmbientLight);
		Messenger<int, int>.AddListener("turn info", NewTurn);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff () {
		Messenger<float, float, float>.RemoveListener("ambient light", AmbientLight);
		Messenger<int, int>.RemoveListener("turn info", NewTurn);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void NewTurn (int round, int turn) {
		grids = GameObject.FindGameObjectsWithTag("grid");
	}
	
	void AmbientLight (float r, float g, float b) {
		SetEndColor(r,g,b);
	}
	
	void SetEndColor (float r, float g, float b) {
		// Color channels run 0 to 1, so the alpha of 189 is taken out of 255.
		float a = 189 / 255f;
		// The color is set on the shared material asset, so every renderer using gridEndMat
		// changes at once; r, g and b arrive unchanged from the "ambient light" broadcast.
		gridEndMat.color = new Color(r,g,b,a);
	}
}

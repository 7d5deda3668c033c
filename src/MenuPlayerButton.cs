using UnityEngine;

/// <summary>
/// Empty component; it reacts to no mouse events or messages.
/// </summary>
public class MenuPlayerButton : MonoBehaviour {
		
	// Use this for initialization
	void Awake () {
		
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

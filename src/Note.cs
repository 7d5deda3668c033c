using UnityEngine;

/// <summary>
/// Holds free text set in the inspector.
/// </summary>
public class Note : MonoBehaviour {
	
	
	public string note;
	
	void Awake() {

	}
		
	void MessengersOff(){
	
		Messenger.RemoveListener("messengers off", MessengersOff);
	
	}
	
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

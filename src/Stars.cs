/*
 * Listens for "stars" state messages and unsubscribes from both messages on "messengers off".
 */
using UnityEngine;

public class Stars : MonoBehaviour {
	
	public float rotateSpeed;
	public bool rotate;
	
	void Awake()
	{
		Messenger<string>.AddListener("stars", StarsState);
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff()
	{
		Messenger<string>.RemoveListener("stars", StarsState);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (rotate == true)
		{
			
		}
	}
	
	void StarsState(string state)
	{
		// "spin" sets rotate; "push" and "stop" are accepted without any change, and any other
		// string only logs a warning.
		switch(state)
		{
		case "spin":
			rotate = true;
			break;
		case "push":
			break;
		case "stop":
			break;
		default:
			Debug.LogWarning("Wrong state for StarsState, string state = " + state);
			break;
		}
	}
	
}

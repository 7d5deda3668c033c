/*
 * Sets this object's light colour from the state name broadcast as "light state".
 */
using UnityEngine;

public class LightManager : MonoBehaviour {
	
	public Color attackStateColor;
	public Color moveStateColor;
	public Color rotateStateColor;
	
	// Use this for initialization
	void Awake () {
		
		Messenger<string>.AddListener("light state", LightState);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff () {
		Messenger<string>.RemoveListener("light state", LightState);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void LightState(string state){
	
	// Only "attack", "move" and "rotate" change the colour; any other string leaves it as it was.
	switch(state)
	{
	
	case "attack":
	 light.color = attackStateColor;
	break;
	case "move":
    light.color = moveStateColor;
	break;
	case "rotate":
	light.color = rotateStateColor;
	break;
	}
	
	}
	
}

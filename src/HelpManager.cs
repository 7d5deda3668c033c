/*
 * Runs the help screen. It spawns the help prefab, and on "help on" or a topic click it broadcasts
 * which topic text and label to show, or hides everything on "exit". The positions, move time and
 * easing it exposes are read by HelpText and HelpTopic to slide their pieces on and off.
 */
using UnityEngine;

public class HelpManager : MonoBehaviour {
	
	
	
	private enum Topic {Overview, Controls, Strategy, StrategyAdv};
	private Topic currentTopic;
	
	public 	iTween.EasingType easeType;
	
	public float topicXLoc = 0.98f;
	public float topicOffXLoc = 1.98f;
	public float textXLoc = 0.02f;
	public float textOffXLoc = -0.98f;
	public float moveTime = 0.89f;
	
	public Color offColor;
	public Color moveColor;
	public Color attackColor;
	public Color rotateColor;
	
	public GameObject helpPrefab;
	
	// Use this for initialization
	void Awake () {
		Messenger.AddListener("help on", HelpOn);
		Messenger<string>.AddListener("help topic click", ChangeTopic);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void Start() {
		// The prefab's HelpText and HelpTopic pieces look up a HelpManager on the object tagged
		// "manager".
		Instantiate(helpPrefab, Vector3.zero, Quaternion.identity);
		
	}
	
	void HelpOn () {
	Messenger<string>.Broadcast("popup background", "on");
	Messenger.Broadcast("help topic on");
	// Opening always lands on the overview topic.
	ChangeTopic("overview");
	Screen.showCursor = true;
	}
	
	void HelpOff () {
	Messenger.Broadcast("popup background off");
	Messenger.Broadcast("help off");

	}
		
	void ChangeTopic(string id){
	
	// Each known id is broadcast twice, once to slide in the matching HelpText and once to
	// highlight the matching HelpTopic; an unknown id is only logged.
	switch(id)
	{
	
	case "exit":
	 	HelpOff();
		break;
	case  "overview" :
    	Messenger<string>.Broadcast("help text", id);
		Messenger<string>.Broadcast("help topic", id);
		break;
	case "captains" :
    	Messenger<string>.Broadcast("help text", id);
		Messenger<string>.Broadcast("help topic", id);
		break;
	case "interface" :
    	Messenger<string>.Broadcast("help text", id);
		Messenger<string>.Broadcast("help topic", id);
		break;
	case "controls" :
    	Messenger<string>.Broadcast("help text", id);
		Messenger<string>.Broadcast("help topic", id);
		break;
	default :
		Debug.LogError("No such topic in help system. Id = " + id);
	break;
	
	}
		
	}
	
	void MessengersOff(){
	
		Messenger.RemoveListener("help on", HelpOn);
		Messenger<string>.RemoveListener("help topic click", ChangeTopic);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	
	}
}

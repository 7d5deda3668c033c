/*
 * Turns off its own component in Start, so Unity stops calling its Update.
 */
using UnityEngine;

public class GUIBehaviourOff : MonoBehaviour
{

	void Awake ()
	{
		
	}
	
	void Start ()
	{
		enabled = false;
	}
	
	void Update ()
	{
	
	}
}

using UnityEngine;

/// <summary>
/// Listeners belong in Awake, which runs before any object's Start broadcasts.
/// </summary>
public class TemplateClass : MonoBehaviour {
	
	//MESSENGERS should be at top of script always
	void Awake()
	{
	}

	void Start () 
	{
	
	}
}

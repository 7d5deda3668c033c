using UnityEngine;

/// <summary>
/// Placeholder component with no behaviour yet.
/// </summary>
public class MenuGUIPreview : MonoBehaviour {
	
	// Use this for initialization
	void Awake ()
	{
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

using UnityEngine;

public class StartUp : MonoBehaviour {
	
	//MESSENGERS should be at top of script always
	void Awake()
	{
	}
	
	void Start() 
	{
		// Boot object: loads the title scene, which must be in the build.
		Application.LoadLevel("a_title");
	}
	
	// Update is called once per frame
	void Update() 
	{
	}
}

using UnityEngine;

/// <summary>
/// Fades the object in from fully transparent over the given length, starting as soon as it starts.
/// </summary>
public class FXalphaFadeFrom : MonoBehaviour
{	
	private static iTween.EasingType fadeType = iTween.EasingType.easeOutExpo;
	
	public float length;
	public float delayTime;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		// The fade begins at Start, not Awake; delayTime is not passed to the tween.
		iTween.fadeFrom(gameObject,length,null,0f,fadeType);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}

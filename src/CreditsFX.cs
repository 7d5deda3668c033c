/*
 * Slides a credits element in from (fromX, fromY) over fadeInTime, then, twice waitTime after
 * Start, moves it to (toX, toY) over fadeOutTime.
 */
using UnityEngine;

public class CreditsFX : MonoBehaviour
{
	public float fadeInTime, waitTime, fadeOutTime; 
	public Color offColor;

	public float fromX, fromY;
	public float toX, toY;

	// Use this for initialization
	void Start ()
	{
		iTween.moveFrom(gameObject, fadeInTime, 0f, new Vector3(fromX, fromY, 0f), iTween.EasingType.easeOutExpo);
		iTween.moveTo(gameObject, fadeOutTime, waitTime * 2, new Vector3(toX, toY, 0f), iTween.EasingType.easeInOutExpo);
	}
	
	void Update ()
	{
		
	}
}

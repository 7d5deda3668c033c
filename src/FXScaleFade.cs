/*
 * Holds scale and fade timing settings and runs ScaleFadeIn once from Start.
 */
using UnityEngine;

public class FXScaleFade : MonoBehaviour
{

	public float scaleTime;
	public float scaleFactor;
	public iTween.EasingType scaleEase;

	public float fadeTime;
	public iTween.EasingType fadeEase;

	void Awake ()
	{
	
	}

	void Start ()
	{
		ScaleFadeIn ();
	
	}

	private void ScaleFadeIn ()
	{
	}

}

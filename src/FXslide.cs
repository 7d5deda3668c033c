using UnityEngine;

/// <summary>
/// Holds start and end positions and colours for a slide; nothing here reads them yet.
/// </summary>
public class FXslide : MonoBehaviour
{
	public float startXPos;
	public float startYPos;
	public float startZPos;
	public float endXPos;
	public float endYPos;
	public float endZPos;
	public Color startColor;
	public Color endColor;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

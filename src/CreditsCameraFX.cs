using UnityEngine;

public class CreditsCameraFX : MonoBehaviour
{
	public float spinRate;

	void Awake ()
	{
	}
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns about x at spinRate degrees per second, independent of frame rate.
		transform.Rotate(new Vector3(spinRate * Time.deltaTime, 0, 0));
	}
}

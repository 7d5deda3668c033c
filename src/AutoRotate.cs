/*
 * Starts one iTween rotation of this object when the scene begins, adding each axis value times
 * speed; no rotation is requested when speed is zero or all three axes are zero.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Menus/AutoRotate")]
public class AutoRotate : MonoBehaviour {
	
	public float speed;
	public float xAxis;
	public float yAxis;
	public float zAxis;
	
	// Use this for initialization
	void Awake () {
		
	}
	
	void MessengersOff () {
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	// Use this for initialization
	void Start () {
		Rotate();
	}
	
	void Rotate () {
		if(speed != 0) {
			if(xAxis != 0 || yAxis != 0 || zAxis != 0) {
				// Example: speed 90 with yAxis 1 and the other axes 0 asks for an added rotation
				// of (0, 90, 0).
				iTween.rotateAdd(gameObject, 1.0f, null, new Vector3(xAxis * speed, yAxis * speed, zAxis * speed), iTween.EasingType.linear, "Rotate", null);
			}
		}
	}
}

/*
 * Drives the menu camera with iTween. On start it jumps by the start offset, then eases to x=0,
 * y=0 at its original depth while rotating in from the start angles. After that it moves to points
 * sent with "menu camera move" and goes back to its first position on "quit game".
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour
{
	public float startXLoc;
	public float startYLoc;
	public float startZLoc;
	public float startXRot;
	public float startYRot;
	public float startZRot;
	public float startTime;
	public float transitionLength;
	private Vector3 startVec;
	/// <summary>
	/// The depth is captured once, so every later move changes only x and y.
	/// </summary>
	private float zLoc;
	public iTween.EasingType easeType;
		
	void Awake() {
		Messenger<float, float>.AddListener("menu camera move",MoveTo);
		Messenger.AddListener("quit game",QuitGame);
		Messenger.AddListener("messengers off",MessengersOff);
	}
	
	void MessengersOff() {
		Messenger<float, float>.RemoveListener("menu camera move",MoveTo);
		Messenger.RemoveListener("quit game",QuitGame);
		Messenger.RemoveListener("messengers off",MessengersOff);
	}
	
	// Use this for initialization
	void Start () {
		startVec = gameObject.transform.position;
		zLoc = gameObject.transform.position.z;
		gameObject.transform.Translate(new Vector3 (startXLoc,startYLoc,startZLoc));
		iTween.moveTo(gameObject, startTime, null, new Vector3 (0, 0, zLoc), easeType);
		iTween.rotateFrom(gameObject, startTime, null, new Vector3(startXRot, startYRot, startZRot), easeType );
	}
	
	void MoveTo (float xLoc, float yLoc) {
		iTween.moveTo(gameObject, transitionLength, null, new Vector3(xLoc, yLoc, zLoc), easeType);
	}
	
	void QuitGame () {
		iTween.moveTo(gameObject, transitionLength, null, startVec, easeType);
	}
}

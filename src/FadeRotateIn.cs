/*
 * Brings an object into view by fading it in from transparent and raising or lowering it from
 * fromDepth on y; objects tagged grid also spin by the set rotation. GameEnd tints the object
 * named GridEnd with the winning player's color from the GameManager, then GridEnd rotates it back
 * and forward again.
 */
using UnityEngine;

public class FadeRotateIn : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares these easings.
	/// </summary>
	static iTween.EasingType fadeType = iTween.EasingType.easeInOutCubic;
	static iTween.EasingType easeType = iTween.EasingType.easeOutCubic;
	public float length;
	public float fromDepth;
	public float xRotation, yRotation, zRotation;

	private Color p1Color, p2Color, p3Color, p4Color;

	void Awake ()
	{
	}

	private void MessengersOff() 
	{
		Messenger.RemoveListener("messengers off", MessengersOff);
	}

	void Start ()
	{
		iTween.fadeFrom(gameObject, length, null, 0, fadeType);
		
		// Only y is replaced, so the object moves vertically from fromDepth to where it was
		// placed.
		iTween.moveFrom(gameObject, length, null, new Vector3(transform.position.x, fromDepth, transform.position.z), easeType);

		if (tag == "grid")
		{
			iTween.rotateBy(gameObject, length, null, new Vector3(xRotation, yRotation, zRotation), easeType);
		}

	}

	private void GameEnd (string winningPlayer)
	{
		if (name == "GridEnd")
		{
			Color color = Color.magenta;
			GameManager gm = (GameManager)GameObject.FindGameObjectWithTag("manager").GetComponent("GameManager");
			p1Color = gm.player1Color;
			p2Color = gm.player2Color;
			p3Color = gm.player3Color;
			p4Color = gm.player4Color;

			// An unknown name logs an error and keeps the magenta default.
			switch (winningPlayer)
			{
			case "player1":
				color = p1Color;
				break;

			case "player2":
				color = p2Color;
				break;

			case "player3":
				color = p3Color;
				break;
				
			case "player4":
				color = p4Color;
				break;

			default:
				Debug.LogError ("GameEnd break in FadeRotateIn. Var 'winnnigPlayer' = " + winningPlayer);
				break;
			}

			// When the tint ends, iTween calls GridEnd on this object by name.
			iTween.colorTo (gameObject, length, null, color, easeType, "GridEnd", null);
		}
	}

	private void GridEnd ()
	{
		iTween.rotateBy (gameObject, length, null, new Vector3 (-xRotation, -yRotation, -zRotation), easeType);
		// This rotation waits length seconds, so it starts after the first one undoes the spin,
		// and the net rotation is unchanged.
		iTween.rotateBy (gameObject, length, length, new Vector3 (xRotation, yRotation, zRotation), easeType);
	}

	private void GridDestroy ()
	{
		MessengersOff ();
		Messenger<float,float>.Broadcast("destroy grid at", transform.position.x, transform.position.z);		
	}

}

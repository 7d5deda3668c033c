/*
 * Makes a state button (attack, move or rotate, chosen by its object name) that shows base, hover
 * or selected textures. A click broadcasts set state. When gui state arrives, the matching button
 * tells every button to deselect and then takes the selected texture, so only one button stays
 * highlighted.
 */
using UnityEngine;

public class GUIButton : MonoBehaviour
{
	public Texture2D baseTexture, hoverTexture, selectedTexture;

	private void Awake()
	{
		Messenger<string>.AddListener("gui state", Selected);
		Messenger.AddListener("gui state deselect", Deselect);
		Messenger.AddListener("messengers off", MessengersOff);
	}

	private void Start()
	{
		guiTexture.texture = baseTexture;
	}

	private void OnMouseEnter()
	{
		// Hover leaves a selected button alone so the selection stays visible.
		if (guiTexture.texture != selectedTexture)
		{
			guiTexture.texture = hoverTexture;
		}
	}

	private void OnMouseExit()
	{
		if (guiTexture.texture != selectedTexture)
		{
			Deselect();
		}
	}


	private void OnMouseDown()
	{
		switch (gameObject.name)
		{
		case " GUI State Attack" :
			Messenger<string>.Broadcast("set state", "attack");
			break;
			
		case " GUI State Move" :
			Messenger<string>.Broadcast("set state", "move");
			break;
			
		case " GUI State Rotate" :
			Messenger<string>.Broadcast("set state", "rotate");
			break;
			
		default :
			break;
			
		}
	}


	private void Selected (string state)
	{
		if (state == "attack" && gameObject.name == " GUI State Attack")
		{
			// The deselect broadcast has to come first, because this button receives it too and
			// would otherwise reset its own selected texture.
			Messenger.Broadcast ("gui state deselect");
			guiTexture.texture = selectedTexture;
		}
		else if (state == "move" && gameObject.name == " GUI State Move")
		{
			Messenger.Broadcast ("gui state deselect");
			guiTexture.texture = selectedTexture;
		}
		else if (state == "rotate" && gameObject.name == " GUI State Rotate")
		{
			Messenger.Broadcast ("gui state deselect");
			guiTexture.texture = selectedTexture;
		}

		// Every subscribed button runs Selected, so gui text on is broadcast once for each button,
		// whether or not it matched.
		Messenger<string>.Broadcast ("gui text on", state);
	}

	private void Deselect ()
	{
		guiTexture.texture = baseTexture;
	}

	private void MessengersOff ()
	{
		Messenger<string>.RemoveListener("gui state", Selected);
		Messenger.RemoveListener("gui state deselect", Deselect);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}

}

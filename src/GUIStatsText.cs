/*
 * Highlights one stat label (life, shield or energy) when it is the selected overlay or when its
 * nameplate is hovered. isSelected records the overlay selection so that hover changes can fall
 * back to it.
 */
using UnityEngine;

public class GUIStatsText : MonoBehaviour
{
	public string field; // e.g., life, shield, energy
	
	public Material offMaterial;
	public Material onMaterial;
	
	bool isSelected = false;
	
	void Awake()
	{
		Messenger<string>.AddListener("overlay update", TextHighlight);
		Messenger<string>.AddListener("nameplate enter", HoverOn);
		Messenger.AddListener("nameplate exit", HoverOff);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff()
	{
		Messenger<string>.RemoveListener("overlay update", TextHighlight);
		Messenger<string>.RemoveListener("nameplate enter", HoverOn);
		Messenger.RemoveListener("nameplate exit", HoverOff);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void TextHighlight()
	{
		gameObject.guiText.material = offMaterial;
	}

	/// <summary>
	/// Each "overlay update" turns on only the label whose field matches and turns every other one
	/// off.
	/// </summary>
	void TextHighlight(string selector)
	{
		if(selector == field)
		{
			gameObject.guiText.material = onMaterial;
			isSelected = true;
		}
		else
		{
			gameObject.guiText.material = offMaterial;
			isSelected = false;
		}
	}
	
	void HoverOn(string selector)
	{
		if(selector == field)
		{
			gameObject.guiText.material = onMaterial;
		}
		else
		{
			// Hovering another stat's plate puts this label back to its selected state rather than
			// forcing it off.
			gameObject.guiText.material = isSelected ? onMaterial : offMaterial;
		}
	}
	
	void HoverOff()
	{
		gameObject.guiText.material = isSelected ? onMaterial : offMaterial;
	}
}

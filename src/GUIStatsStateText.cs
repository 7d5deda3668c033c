/*
 * Dims or lights one action label (attack, move or rotate, chosen by stateID) by swapping between
 * two materials. Hovering lights the label and leaving dims it, and "gui state text off" also dims
 * it. Each per-action event lights the label only when its flag says the action is not yet done,
 * so a true flag leaves the label as it is.
 */
using UnityEngine;

public class GUIStatsStateText : MonoBehaviour
{
	/// <summary>
	/// Compared with "attack", "move" and "rotate"; with any other value the update events never
	/// light this label.
	/// </summary>
	public string stateID;
	
	public Material onMaterial;
	public Material offMaterial;
	
	void Awake()
	{		
		// on/off
		Messenger.AddListener("gui state text off", StateTextOff);
		
		Messenger<bool>.AddListener("gui stats state attack", AttackTextUpdate);
		Messenger<bool>.AddListener("gui stats state move", MoveTextUpdate);
		Messenger<bool>.AddListener("gui stats state rotate", RotateTextUpdate);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void OnMouseEnter()
	{
		StateTextOn();
	}
	
	void OnMouseExit()
	{
		StateTextOff();
	}
	
	void GUIStatsStateUpdate(bool hasAttacked, bool hasMoved, bool hasRotated)
	{
		if(stateID == "attack")
		{
			if(hasAttacked)
			{
				StateTextOff();
			}
			else
			{
				StateTextOn();
			}
		}
		else if(stateID == "move")
		{
			if(hasMoved)
			{
				StateTextOff();
			}
			else
			{
				StateTextOn();
			}
		}
		else if(stateID == "rotate")
		{
			if(hasRotated)
			{
				StateTextOff();
			}
			else
			{
				StateTextOn();
			}
		}
	}
	
	void StateTextOff()
	{
		gameObject.guiText.material = offMaterial;
	}
	
	void StateTextOn()
	{
		gameObject.guiText.material = onMaterial;
	}
	
	/// <summary>
	/// For example, a label with stateID "attack" that receives false turns on, while receiving
	/// true changes nothing.
	/// </summary>
	void AttackTextUpdate(bool hasAttacked)
	{
		if(stateID == "attack" && !hasAttacked)
		{
			StateTextOn();
		}
	}
	
	void MoveTextUpdate(bool hasMoved)
	{
		if(stateID == "move" && !hasMoved)
		{
			StateTextOn();
		}
	}
	
	void RotateTextUpdate(bool hasRotated)
	{
		if(stateID == "rotate" && !hasRotated)
		{
			StateTextOn();
		}
	}
	
	void MessengersOff()
	{
		Messenger.RemoveListener("gui state text off", StateTextOff);
		
		Messenger<bool>.RemoveListener("gui stats state attack", AttackTextUpdate);
		Messenger<bool>.RemoveListener("gui stats state move", MoveTextUpdate);
		Messenger<bool>.RemoveListener("gui stats state rotate", RotateTextUpdate);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}

using UnityEngine;

/// <summary>
/// GUI current player. Shows the player whose turn it is.
/// </summary>

public class GUICurrentPlayer : MonoBehaviour
{
	string currentPlayerText;

	private void Awake ()
	{
		Messenger<int,int>.AddListener("turn info", ChangeText);
		Messenger.AddListener("messengers off", MessengersOff);
	}

	private void MessengersOff ()
	{
		Messenger<int,int>.RemoveListener("turn info", ChangeText);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}

	/// <summary>
	/// Only the turn number is shown; round is not used.
	/// </summary>
	void ChangeText (int round, int turn)
	{
		currentPlayerText = "Player " + turn;
		guiText.text = currentPlayerText;
	}
}

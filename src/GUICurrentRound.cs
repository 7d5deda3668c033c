/*
 * Keeps this object's GUIText showing the current round, starting at "Round 1" and rewriting it on
 * each "turn info" message; "messengers off" unregisters both handlers.
 */
using UnityEngine;

public class GUICurrentRound : MonoBehaviour
{
    #region Properties
    string currentRoundText;

    #endregion Properties

    #region MonoBehaviour Methods
    void Awake()
    {
        // Add messenger listeners.
        Messenger<int, int>.AddListener("turn info", TurnChange);
        Messenger.AddListener("messengers off", MessengersOff);

        // Initializations.
        this.currentRoundText = "Round 1";
        this.guiText.text = currentRoundText;
    }
    #endregion MonoBehaviour Methods

    #region Private Methods
    /// <summary>
    /// Only the round number is shown and the turn argument is ignored, so round 3, turn 2 displays
    /// "Round 3".
    /// </summary>
    void TurnChange(int round, int turn)
    {
        currentRoundText = "Round " + round;
        guiText.text = currentRoundText;
    }

    void MessengersOff()
    {
        Messenger<int, int>.RemoveListener("turn info", TurnChange);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
    #endregion Private Methods
}

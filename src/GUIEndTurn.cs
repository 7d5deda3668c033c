/*
 * Turns this GUIText into an end-turn button. Hovering broadcasts "gui mouse enter" and swaps the
 * suffix icon, leaving broadcasts "gui mouse exit" and restores it, and clicking broadcasts "new
 * turn". The "mouse on" and "mouse off" messages set acceptInput, which gates hover and click.
 * Exit always runs, so the label and the exit message return to rest even after input is switched
 * off.
 */
using UnityEngine;

public class GUIEndTurn : MonoBehaviour
{
    #region Properties
    bool acceptInput = true;     // Currently accepting mouse input?

    string endTurnText = "End Turn";

    // "»"
    string buttonIcon2 = " ]";
    string buttonIconHover2 = " }";
    string buttonIconClick2 = " »";
    #endregion Properties

    #region MonoBehaviour Methods
    void Awake()
    {
        //---------- messenger setup
        Messenger.AddListener("mouse on", InputOn);
        Messenger.AddListener("mouse off", InputOff);
        Messenger.AddListener("messengers off", MessengersOff);
        //----------
    }

    void MessengersOff()
    {
        //---------- messenger setup
        Messenger.RemoveListener("mouse on", InputOn);
        Messenger.RemoveListener("mouse off", InputOff);
        Messenger.RemoveListener("messengers off", MessengersOff);
        //----------
    }

    void Start()
    {

    }

    void OnMouseEnter()
    {
        if (acceptInput)
        {
            Messenger.Broadcast("gui mouse enter");

            guiText.text = endTurnText + buttonIconHover2;
        }
    }

    void OnMouseExit()
    {
        Messenger.Broadcast("gui mouse exit");

        guiText.text = endTurnText + buttonIcon2;
    }

    void OnMouseDown()
    {
        if (acceptInput)
        {
            // A click while input is off sends nothing, so no turn can end then.
            Messenger.Broadcast("new turn");
        }
    }

    void InputOn()
    {
        acceptInput = true;
    }

    void InputOff()
    {
        acceptInput = false;
    }
    #endregion MonoBehaviour Methods
}

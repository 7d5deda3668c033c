/*
 * Drives a help button label through three texts set in the Inspector: onText at rest, hoverText
 * under the mouse, and clickText after a click, which also broadcasts "help on". A "help off"
 * message restores onText. "mouse on" and "mouse off" toggle acceptInput, which blocks hover and
 * click but not exit.
 */
using UnityEngine;

public class GUIHelp : MonoBehaviour
{
    #region Properties
    public string onText;
    public string hoverText;
    public string clickText;

    bool acceptInput = true;
    #endregion Properties

    void Awake()
    {
        // Add messenger listeners.
        Messenger.AddListener("mouse on", InputOn);
        Messenger.AddListener("mouse off", InputOff);
        Messenger.AddListener("help off", ResetText);
        Messenger.AddListener("messengers off", MessengersOff);
    }

    // Use this for initialization
    void Start()
    {
        ResetText();
    }

    void ResetText()
    {
        guiText.text = onText;
    }

    void OnMouseDown()
    {
        if (acceptInput)
        {
            guiText.text = clickText;
            Messenger.Broadcast("help on");
        }
    }

    void OnMouseEnter()
    {
        if (acceptInput)
        {
            Messenger.Broadcast("gui mouse enter");
            guiText.text = hoverText;
        }
    }

    void OnMouseExit()
    {
        Messenger.Broadcast("gui mouse exit");
        // Runs even with input off, so leaving the button after a click also replaces clickText
        // with onText.
        guiText.text = onText;
    }

    void InputOn()
    {
        acceptInput = true;
    }

    void InputOff()
    {
        acceptInput = false;
    }

    void MessengersOff()
    {
        Messenger.RemoveListener("mouse on", InputOn);
        Messenger.RemoveListener("mouse off", InputOff);
        Messenger.RemoveListener("help off", ResetText);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
}

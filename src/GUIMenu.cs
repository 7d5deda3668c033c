/*
 * Drives the menu button's label: onText at rest, hoverText on hover, and clickText on click,
 * where the click also broadcasts "menu on" to open the menu. "mouse on" and "mouse off" set
 * acceptInput, which gates hover and click but never exit.
 */
using UnityEngine;

public class GUIMenu : MonoBehaviour
{
    public string onText;
    public string hoverText;
    public string clickText;

    bool acceptInput = true;

    void Awake()
    {
        // Add messenger listeners.
        Messenger.AddListener("mouse on", InputOn);
        Messenger.AddListener("mouse off", InputOff);
        Messenger.AddListener("menu off", ResetText);
        Messenger.AddListener("messengers off", MessengersOff);
    }

    // Use this for initialization
    void Start()
    {
        ResetText();
    }

    void ResetText()
    {
        // Called from Start and on "menu off", so the label returns to onText when the menu
        // closes, even if the pointer never left the button.
        guiText.text = onText;
    }

    void OnMouseDown()
    {
        if (acceptInput)
        {
            guiText.text = clickText;
            Messenger.Broadcast("menu on");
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
        Messenger.RemoveListener("menu off", ResetText);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
}

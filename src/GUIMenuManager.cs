/*
 * Runs the pop-up menu through messages. Start spawns the menu prefab. "menu on" shows the popup
 * background, slides the pages in and selects the quit page. Page clicks arrive as "menu page
 * click" and are re-broadcast as "menu page" and "menu text", so pages and text can highlight,
 * while "exit" closes the menu. Button clicks either reload scene 0 or quit the application.
 */
using UnityEngine;

public class GUIMenuManager : MonoBehaviour
{
    #region Properties
    public iTween.EasingType easeType;

    /// <summary>
    /// Viewport x positions read by GUIMenuPage: a shown page rests at 0.98, and a hidden one at
    /// 1.98, one screen width further right.
    /// </summary>
    public float pageXLoc = 0.98f;
    public float pageOffXLoc = 1.98f;
    public float textXLoc = 0.02f;
    public float textOffXLoc = -0.98f;
    public float moveTime = 0.89f;

    public Color offColor;

    public GameObject menuPrefab;
    #endregion Properties

    #region MonoBehaviour Methods
    void Awake()
    {
        // Add messenger listeners.
        Messenger.AddListener("menu on", MenuOn);
        Messenger<string>.AddListener("menu page click", ChangePage);
        Messenger<string>.AddListener("menu button click", ButtonClick);
        Messenger.AddListener("messengers off", MessengersOff);
    }

    void MessengersOff()
    {
        // Remove messenger listeners.
        Messenger.RemoveListener("menu on", MenuOn);
        Messenger<string>.RemoveListener("menu page click", ChangePage);
        Messenger<string>.RemoveListener("menu button click", ButtonClick);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }

    // Use this for initialization
    void Start()
    {
        Instantiate(menuPrefab, Vector3.zero, Quaternion.identity);
    }

    void MenuOn()
    {
        Messenger<string>.Broadcast("popup background", "on");
        Messenger.Broadcast("menu page on");
        // Opens on the quit page, so its tab is highlighted from the start.
        ChangePage("quit");

        Screen.showCursor = true;
    }

    void MenuOff()
    {
        Messenger.Broadcast("popup background off");
        Messenger.Broadcast("menu off");
    }

    void ChangePage(string page)
    {
        switch (page)
        {
            case "main":
                Messenger<string>.Broadcast("menu page", page);
                Messenger<string>.Broadcast("menu text", page);
                break;
            case "options":
                Messenger<string>.Broadcast("menu page", page);
                Messenger<string>.Broadcast("menu text", page);
                break;
            case "quit":
                Messenger<string>.Broadcast("menu page", page);
                Messenger<string>.Broadcast("menu text", page);
                break;
            // "exit" is the only page id that closes the menu; unknown ids fall to default and do
            // nothing.
            case "exit":
                MenuOff();
                break;
            default:
                break;
        }
    }

    void ButtonClick(string buttonID)
    {
        switch (buttonID)
        {
            case "quit title":
                Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
                // Each listening component in these files removes its handlers on this message, so
                // none stay registered past the scene load.
                Messenger.Broadcast("messengers off");
                Application.LoadLevel(0);
                break;
            case "quit desktop":
                Application.Quit();
                break;
            default:
                Debug.LogError("Wrong button type in GUI Menu Manager. Button id = " + buttonID);
                break;
        }
    }
    #endregion MonoBehaivour Methods
}

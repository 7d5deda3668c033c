/*
 * Makes one menu page tab, identified by id. It slides on screen at "menu page on" and off at
 * "menu off", using the manager's positions, timing and easing, and a click reports its id as
 * "menu page click". The manager echoes the selection back as "menu page", and each page compares
 * it with its own id to decide whether to stay highlighted.
 */
using UnityEngine;

public class GUIMenuPage : MonoBehaviour
{
    public string id;

    Vector3 startLoc;
    Vector3 onLoc;

    GUIMenuManager mm;

    bool isSelected;
    bool isHover;

    string baseText;
    public string hoverText;
    public string clickText;

    Color baseColor;

    #region MonoBehaviour Methods
    void Awake()
    {
        Messenger.AddListener("menu page on", PageOn);
        Messenger<string>.AddListener("menu page", PageSelect);
        Messenger.AddListener("menu off", PageOff);
        Messenger.AddListener("messengers off", MessengersOff);

        // Looked up in Awake so that Start, which reads the manager's fields, can use it; it needs
        // an object tagged "manager" that carries a GUIMenuManager.
        mm = (GUIMenuManager)GameObject.FindGameObjectWithTag("manager").GetComponent("GUIMenuManager");
    }

    // Use this for initialization
    void Start()
    {
        startLoc = new Vector3(mm.pageOffXLoc, gameObject.transform.position.y, gameObject.transform.position.z);
        onLoc = new Vector3(mm.pageXLoc, gameObject.transform.position.y, gameObject.transform.position.z);

        baseText = guiText.text;
        baseColor = guiText.material.color;
    }

    void OnMouseDown()
    {
        Messenger<string>.Broadcast("menu page click", id);
    }

    void OnMouseEnter()
    {
        guiText.material.color = Color.white;
        guiText.text = hoverText;

        isHover = true;
    }

    void OnMouseExit()
    {
        // A selected page stays white with hoverText after the pointer leaves; any other page gets
        // baseText and baseColor back.
        guiText.material.color = isSelected ? Color.white : baseColor;
        guiText.text = isSelected ? hoverText : baseText;

        isHover = false;
    }

    void PageOn()
    {
        iTween.moveTo(gameObject, mm.moveTime, null, new Vector3(mm.pageXLoc, gameObject.transform.position.y, gameObject.transform.position.z), mm.easeType);
    }

    void PageOff()
    {
        iTween.moveTo(gameObject, mm.moveTime, null, new Vector3(mm.pageOffXLoc, gameObject.transform.position.y, gameObject.transform.position.z), mm.easeType);
    }

    void PageSelect(string page)
    {
        if (page == id)
        {
            isSelected = true;
            guiText.text = hoverText;
            guiText.material.color = Color.white;
        }
        else
        {
            isSelected = false;
            // A page that is deselected while still under the pointer keeps hoverText but takes
            // baseColor.
            guiText.text = isHover ? hoverText : baseText;
            guiText.material.color = baseColor;
        }
    }

    void MessengersOff()
    {
        Messenger.RemoveListener("menu page on", PageOn);
        Messenger<string>.RemoveListener("menu page", PageSelect);
        Messenger.RemoveListener("menu off", PageOff);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
    #endregion MonoBehaviour Methods
}

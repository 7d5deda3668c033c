/*
 * Shows or hides a whole GUI tree with the Backspace key. Awake collects the GUIText and
 * GUITexture components on this object and its active children, and Start enables them all. Each
 * Backspace press then switches every collected component to the opposite state, with isGUIEnabled
 * recording which state was applied last.
 */
using UnityEngine;

public class GUIEnable : MonoBehaviour
{
    #region Fields
    bool isGUIEnabled;

    GUITexture[] guiTexs;
    GUIText[] guiTexts;
    #endregion Fields

    #region MonoBehaviour Methods
    private void Awake()
    {
        // Get all GUI buttons in child tree.
        guiTexts = GetComponentsInChildren<GUIText>(false);
        // As with the GUIText search above, passing false skips inactive objects, so anything
        // inactive during Awake is never shown or hidden by this component.
        guiTexs = GetComponentsInChildren<GUITexture>(false);
    }

	// Use this for initialization
	void Start () 
    {
        On();
        isGUIEnabled = true;
    }
	
	// Update is called once per frame
	void Update () 
    {
	    if (Input.GetKeyDown(KeyCode.Backspace))
        {
            Toggle();
        }
	}
    #endregion MonoBehaviour Methods

    #region Private Methods
    /// <summary>
    /// Toggles the GUI.
    /// </summary>
    void Toggle()
    {
        if (!isGUIEnabled)
        {
            On();
            isGUIEnabled = true;
        }
        else
        {
            Off();
            isGUIEnabled = false;
        }
    }

    void Off()
    {
        foreach (GUITexture guiTex in guiTexs)
        {
            guiTex.enabled = false;
        }
        foreach (GUIText guiText in guiTexts)
        {
            guiText.enabled = false;
        }
    }

    void On()
    {
        foreach (GUITexture guiTex in guiTexs)
        {
            guiTex.enabled = true;
        }
        foreach (GUIText guiText in guiTexts)
        {
            guiText.enabled = true;
        }
    }
    #endregion Private Methods
}

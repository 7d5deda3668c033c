/*
 * Shows a preview picture for the chosen sector variant by replacing the main texture of the
 * object's material. A "menu sector active" message selects the texture by sector name and variant
 * number. Start shows "open space", variant 1 by calling the handler directly. Awake also
 * subscribes to "menu sector select off", whose handler only clears a flag, and to "messengers
 * off", which unsubscribes all three listeners.
 */
using UnityEngine;

public class MenuSectorPreview : MonoBehaviour {

    bool isHover;
    bool isSelected;

    /// <summary>
    /// Inspector-assigned textures, indexed by sector and variant number. The first six sectors
    /// have four each, and the later ones have fewer.
    /// </summary>
    public Texture2D openSpace1;
    public Texture2D openSpace2;
    public Texture2D openSpace3;
    public Texture2D openSpace4;

    public Texture2D kingsForward1;
    public Texture2D kingsForward2;
    public Texture2D kingsForward3;
    public Texture2D kingsForward4;

    public Texture2D ascension1;
    public Texture2D ascension2;
    public Texture2D ascension3;
    public Texture2D ascension4;

    public Texture2D lostRooks1;
    public Texture2D lostRooks2;
    public Texture2D lostRooks3;
    public Texture2D lostRooks4;

    public Texture2D regentKnight1;
    public Texture2D regentKnight2;
    public Texture2D regentKnight3;
    public Texture2D regentKnight4;

    public Texture2D bishopsGambit1;
    public Texture2D bishopsGambit2;
    public Texture2D bishopsGambit3;
    public Texture2D bishopsGambit4;

    /// <summary>
    /// The only "cornered" texture. That sector's variant 2 reuses openSpace1.
    /// </summary>
    public Texture2D cornered1;

    public Texture2D rift1;
    public Texture2D rift2;

	// Use this for initialization
	void Awake () {
        Messenger.AddListener("menu sector select off", SelectOff);
        Messenger<string,int>.AddListener("menu sector active", SectorActiveSelect);
        Messenger.AddListener("messengers off", MessengersOff);
	}

    void Start() {
        // A direct call, not a broadcast, so only this preview gets the initial picture. The other
        // components set their own matching default.
        SectorActiveSelect("open space", 1);
    }

	void OnMouseDown() {
	}

    void OnMouseEnter() {
        isHover = true;
    }
    void OnMouseExit() {
        isHover = false;
    }

    /// <summary>
    /// Example: ("ascension", 2) sets _MainTex to ascension2. Reading renderer.material gives this
    /// renderer its own material instance, so other objects sharing the material are not changed.
    /// Sector names must match exactly, case included.
    /// </summary>
    void SectorActiveSelect(string sectorSelected, int activeSelected) {
        switch (sectorSelected) {
            case "open space":
                switch (activeSelected) {
                    case 1:
                        gameObject.renderer.material.SetTexture("_MainTex", openSpace1);
                        break;
                    case 2:
                        gameObject.renderer.material.SetTexture("_MainTex", openSpace2);
                        break;
                    case 3:
                        gameObject.renderer.material.SetTexture("_MainTex", openSpace3);
                        break;
                    case 4:
                        gameObject.renderer.material.SetTexture("_MainTex", openSpace4);
                        break;
                    // An unknown variant in the first six sectors keeps the previous texture,
                    // tints _Color magenta and logs a warning. Example: ("kings forward", 5).
                    default:
                        gameObject.renderer.material.SetColor("_Color", Color.magenta);
                        Debug.LogWarning("wrong active sector found for sector preview");
                        break;
                }
                break;
            case "kings forward":
                switch (activeSelected) {
                    case 1:
                        gameObject.renderer.material.SetTexture("_MainTex", kingsForward1);
                        break;
                    case 2:
                        gameObject.renderer.material.SetTexture("_MainTex", kingsForward2);
                        break;
                    case 3:
                        gameObject.renderer.material.SetTexture("_MainTex", kingsForward3);
                        break;
                    case 4:
                        gameObject.renderer.material.SetTexture("_MainTex", kingsForward4);
                        break;
                    default:
                        gameObject.renderer.material.SetColor("_Color", Color.magenta);
                        Debug.LogWarning("wrong active sector found for sector preview");
                        break;
                }
                break;
            case "ascension":
                switch (activeSelected) {
                    case 1:
                        gameObject.renderer.material.SetTexture("_MainTex", ascension1);
                        break;
                    case 2:
                        gameObject.renderer.material.SetTexture("_MainTex", ascension2);
                        break;
                    case 3:
                        gameObject.renderer.material.SetTexture("_MainTex", ascension3);
                        break;
                    case 4:
                        gameObject.renderer.material.SetTexture("_MainTex", ascension4);
                        break;
                    default:
                        gameObject.renderer.material.SetColor("_Color", Color.magenta);
                        Debug.LogWarning("wrong active sector found for sector preview");
                        break;
                }
                break;
            case "lost rooks":
                switch (activeSelected) {
                    case 1:
                        gameObject.renderer.material.SetTexture("_MainTex", lostRooks1);
                        break;
                    case 2:
                        gameObject.renderer.material.SetTexture("_MainTex", lostRooks2);
                        break;
                    case 3:
                        gameObject.renderer.material.SetTexture("_MainTex", lostRooks3);
                        break;
                    case 4:
                        gameObject.renderer.material.SetTexture("_MainTex", lostRooks4);
                        break;
                    default:
                        gameObject.renderer.material.SetColor("_Color", Color.magenta);
                        Debug.LogWarning("wrong active sector found for sector preview");
                        break;
                }
                break;
            case "regent knight":
                switch (activeSelected) {
                    case 1:
                        gameObject.renderer.material.SetTexture("_MainTex", regentKnight1);
                        break;
                    case 2:
                        gameObject.renderer.material.SetTexture("_MainTex", regentKnight2);
                        break;
                    case 3:
                        gameObject.renderer.material.SetTexture("_MainTex", regentKnight3);
                        break;
                    case 4:
                        gameObject.renderer.material.SetTexture("_MainTex", regentKnight4);
                        break;
                    default:
                        gameObject.renderer.material.SetColor("_Color", Color.magenta);
                        Debug.LogWarning("wrong active sector found for sector preview");
                        break;
                }
                break;
            case "bishops gambit":
                switch (activeSelected) {
                    case 1:
                        gameObject.renderer.material.SetTexture("_MainTex", bishopsGambit1);
                        break;
                    case 2:
                        gameObject.renderer.material.SetTexture("_MainTex", bishopsGambit2);
                        break;
                    case 3:
                        gameObject.renderer.material.SetTexture("_MainTex", bishopsGambit3);
                        break;
                    case 4:
                        gameObject.renderer.material.SetTexture("_MainTex", bishopsGambit4);
                        break;
                    default:
                        gameObject.renderer.material.SetColor("_Color", Color.magenta);
                        Debug.LogWarning("wrong active sector found for sector preview");
                        break;
                }
                break;
            // Variant 2 shows openSpace1. There is no default, so other numbers keep the current
            // texture without a warning.
            case "cornered":
                switch (activeSelected) {
                    case 1:
                        gameObject.renderer.material.SetTexture("_MainTex", cornered1);
                        break;
                    case 2:
                        gameObject.renderer.material.SetTexture("_MainTex", openSpace1);
                        break;
                }
                break;
            // Only variants 1 and 2 have textures. Other numbers change nothing.
            case "rift":
                switch (activeSelected) {
                    case 1:
                        gameObject.renderer.material.SetTexture("_MainTex", rift1);
                        break;
                    case 2:
                        gameObject.renderer.material.SetTexture("_MainTex", rift2);
                        break;
                }
                break;
            // This sector has no textures of its own, so both variants show openSpace1.
            case "uprising":
                switch (activeSelected) {
                    case 1:
                        gameObject.renderer.material.SetTexture("_MainTex", openSpace1);
                        break;
                    case 2:
                        gameObject.renderer.material.SetTexture("_MainTex", openSpace1);
                        break;
                }
                break;
            // An unknown sector name falls back to openSpace1 and logs the name.
            default:
                gameObject.renderer.material.SetTexture("_MainTex", openSpace1);
                Debug.LogWarning("wrong sector in sector preview, sector = " + sectorSelected);
                break;
        }
    }
    /// <summary>
    /// Clears the flag only. The texture stays on the last selection.
    /// </summary>
    void SelectOff() {
        isSelected = false;
    }
    void MessengersOff() {
        Messenger.RemoveListener("menu sector select off", SelectOff);
        Messenger<string, int>.RemoveListener("menu sector active", SectorActiveSelect);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
}

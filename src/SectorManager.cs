/*
 * Sets the scene's skybox and ambient light from the name of the loaded level when the manager
 * starts, and reports the resulting ambient color on the "ambient light" message. Start maps each
 * level name to a sector key; SetSkybox and SetAmbientLight each turn that key into one of the
 * inspector-assigned materials or colors, falling back to the defaults for any key they don't
 * know. The title level instead gets a random skybox from RandomSector, which leaves the ambient
 * light as it was but still broadcasts it.
 */
using UnityEngine;

public class SectorManager : MonoBehaviour {
	
	/// <summary>
	/// Inspector slots come in pairs, one skybox material and one ambient color per sector, plus a
	/// default pair used for unknown levels and keys.
	/// </summary>
	public Material DefaultSkybox;
	public Color DefaultAmbientLight;
	public Material OpenSpaceSkybox;
	public Color openSpaceLight;
	public Material KingsForwardSkybox;
	public Color kingsForwardLight;
	public Material AscensionSkybox;
	public Color ascensionLight;
	public Material BishopsGambitSkybox;
	public Color bishopsGambitLight;
	public Material RegentKnightSkybox;
	public Color regentKnightLight;
	public Material LostRooksSkybox;
	public Color lostRooksLight;
	
	public Material corneredSkybox;
	public Color corneredLight;
	public Material riftSkybox;
	public Color riftLight;
	
	//MESSENGERS
	void Awake()
	{
	}
	void MessengersOff()
	{
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void Start () 
	{
		// Level names must match exactly, case included; for example "mk_ascension3" selects the
		// "ascension" key, giving AscensionSkybox and ascensionLight.
		switch(Application.loadedLevelName)
		{
			case "a_title":
				RandomSector();
				break;
			
			case "mk_openSpace1":
				SetSkybox("openSpace");
				SetAmbientLight("openSpace");
				break;
			case "mk_openSpace2":
				SetSkybox("openSpace");
				SetAmbientLight("openSpace");
				break;
			case "mk_openSpace3":
				SetSkybox("openSpace");
				SetAmbientLight("openSpace");
				break;
			case "mk_openSpace4":
				SetSkybox("openSpace");
				SetAmbientLight("openSpace");
				break;
			case "mk_kingsForward1":
				SetSkybox("kingsForward");
				SetAmbientLight("kingsForward");
				break;
			case "mk_kingsForward2":
				SetSkybox("kingsForward");
				SetAmbientLight("kingsForward");
				break;
			case "mk_kingsForward3":
				SetSkybox("kingsForward");
				SetAmbientLight("kingsForward");
				break;
			case "mk_kingsForward4":
				SetSkybox("kingsForward");
				SetAmbientLight("kingsForward");
				break;
			case "mk_ascension1":
				SetSkybox("ascension");
				SetAmbientLight("ascension");
				break;
			case "mk_ascension2":
				SetSkybox("ascension");
				SetAmbientLight("ascension");
				break;
			case "mk_ascension3":
				SetSkybox("ascension");
				SetAmbientLight("ascension");
				break;
			case "mk_ascension4":
				SetSkybox("ascension");
				SetAmbientLight("ascension");
				break;
			case "mk_bishopsGambit1":
				SetSkybox("bishopsGambit");
				SetAmbientLight("bishopsGambit");
				break;
			case "mk_bishopsGambit2":
				SetSkybox("bishopsGambit");
				SetAmbientLight("bishopsGambit");
				break;
			case "mk_bishopsGambit3":
				SetSkybox("bishopsGambit");
				SetAmbientLight("bishopsGambit");
				break;
			case "mk_bishopsGambit4":
				SetSkybox("bishopsGambit");
				SetAmbientLight("bishopsGambit");
				break;
			case "mk_regentKnight1":
				SetSkybox("regentKnight");
				SetAmbientLight("regentKnight");
				break;
			case "mk_regentKnight2":
				SetSkybox("regentKnight");
				SetAmbientLight("regentKnight");
				break;
			case "mk_regentKnight3":
				SetSkybox("regentKnight");
				SetAmbientLight("regentKnight");
				break;
			case "mk_regentKnight4":
				SetSkybox("regentKnight");
				SetAmbientLight("regentKnight");
				break;
			case "mk_lostRooks1":
				SetSkybox("lostRooks");
				SetAmbientLight("lostRooks");
				break;
			case "mk_lostRooks2":
				SetSkybox("lostRooks");
				SetAmbientLight("lostRooks");
				break;
			case "mk_lostRooks3":
				SetSkybox("lostRooks");
				SetAmbientLight("lostRooks");
				break;
			case "mk_lostRooks4":
				SetSkybox("lostRooks");
				SetAmbientLight("lostRooks");
				break;
			case "ms_cornered1":
				SetSkybox("cornered");
				SetAmbientLight("cornered");
				break;
			case "ms_cornered2":
				SetSkybox("cornered");
				SetAmbientLight("cornered");
				break;
			case "ms_rift1":
				SetSkybox("rift");
				SetAmbientLight("rift");
				break;
			case "ms_rift2":
				SetSkybox("rift");
				SetAmbientLight("rift");
				break;
			// Any unlisted level, including a newly added scene, gets the default pair and a log
			// line naming the level.
			default:
				SetSkybox("default");
				SetAmbientLight("default");
				Debug.Log("No skybox associated with sector in SectorManager(), level name = " + Application.loadedLevelName);
				break;
		}
	}
	void SetSkybox(string sectorSkybox)
	{
		// These key strings must match the ones Start passes and the ones in SetAmbientLight; a
		// mismatch silently falls to the default material.
		switch(sectorSkybox)
		{
			case "openSpace":
				RenderSettings.skybox = OpenSpaceSkybox;
				break;
			case "kingsForward":
				RenderSettings.skybox = KingsForwardSkybox;
				break;
			case "ascension":
				RenderSettings.skybox = AscensionSkybox;
				break;
			case "bishopsGambit":
				RenderSettings.skybox = BishopsGambitSkybox;
				break;
			case "regentKnight":
				RenderSettings.skybox = RegentKnightSkybox;
				break;
			case "lostRooks":
				RenderSettings.skybox = LostRooksSkybox;
				break;
			case "cornered":
				RenderSettings.skybox = corneredSkybox;
				break;
			case "rift":
				RenderSettings.skybox = riftSkybox;
				break;
			default:
				RenderSettings.skybox = DefaultSkybox;
				break;
		}
	}
	void SetAmbientLight(string sectorLight)
	{
		switch(sectorLight)
		{
			case "openSpace":
				RenderSettings.ambientLight = openSpaceLight;
				break;
			case "kingsForward":
				RenderSettings.ambientLight = kingsForwardLight;
				break;
			case "ascension":
				RenderSettings.ambientLight = ascensionLight;
				break;
			case "bishopsGambit":
				RenderSettings.ambientLight = bishopsGambitLight;
				break;
			case "regentKnight":
				RenderSettings.ambientLight = regentKnightLight;
				break;
			case "lostRooks":
				RenderSettings.ambientLight = lostRooksLight;
				break;
			case "cornered":
				RenderSettings.ambientLight = corneredLight;
				break;
			case "rift":
				RenderSettings.ambientLight = riftLight;
				break;
			default:
				RenderSettings.ambientLight = DefaultAmbientLight;
				break;
		}
		
		// The color is sent as three separate channels with alpha left out; DONT_REQUIRE_LISTENER
		// lets the broadcast go out when no object subscribes.
		Messenger<float, float, float>.Broadcast("ambient light", RenderSettings.ambientLight.r, RenderSettings.ambientLight.g, RenderSettings.ambientLight.b, MessengerMode.DONT_REQUIRE_LISTENER);
	}
	
	void RandomSector()
	{
		// The integer overload excludes 7, so values run 1 to 6; case 1 gives the default skybox
		// and OpenSpaceSkybox is not among the choices, so the default branch below is not
		// reached.
		int mySectorSkybox = Random.Range(1,7);
		
		switch(mySectorSkybox)
		{
		case 1:
			RenderSettings.skybox = DefaultSkybox;
			break;
		case 2:
			RenderSettings.skybox = KingsForwardSkybox;
			break;
		case 3:
			RenderSettings.skybox = AscensionSkybox;
			break;
		case 4:
			RenderSettings.skybox = BishopsGambitSkybox;
			break;
		case 5:
			RenderSettings.skybox = RegentKnightSkybox;
			break;
		case 6:
			RenderSettings.skybox = LostRooksSkybox;
			break;
		default:
			RenderSettings.skybox = DefaultSkybox;
			break;
		}
		
		// Ambient light is not set in this method, so the broadcast carries whatever ambient color
		// the title scene already had.
		Messenger<float, float, float>.Broadcast("ambient light", RenderSettings.ambientLight.r, RenderSettings.ambientLight.g, RenderSettings.ambientLight.b, MessengerMode.DONT_REQUIRE_LISTENER);
	}
}

/*
 * Drives the game's main menu: it turns button messages and the Start button into screen changes,
 * captain picks, sector choices and finally a level load. Each screen is a place the camera
 * visits. GoToMenuScreen records the current screen and broadcasts the camera coordinates for it,
 * while MenuTextButtons picks the next screen from the pressed button and currentMenuScreen.
 * Captain picks for two players are kept in p1Capt and p2Capt and set through the "menu captain
 * select" message, which this class both broadcasts and listens to. Before a level loads,
 * CheckRandomPlayer fills any unpicked captain and SendMessengersOff removes the listeners. Then
 * GoToSector or GoToRandomSector maps a sector name and scenario number to a scene name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//==========================================
// ID's for the Sector ad Scenario dictionaries
//==========================================
		// -------------- OPEN SPACE -------------
		// (0) Intercept Orders
		// (1) The Global Goal
		// (2) Hyper-Intense
		// (3) The Garden
		// (4) Tenement Ball
		
		// -------------- KINGS FORWARD -------------
		// (5) Guerrilla
		// (6) Supply Lines
		// (7) Zeal
		// (8) The Godfather
		// (9) The Vigilante
		
		// -------------- ASCENSION -------------
		// (10) Gustwind
		// (11) King of the Hill
		// (12) Rogue
		// (13) One Destiny
		// (14) Noble Cause

		// -------------- LOST ROOKS -------------
		// (15) The Hitman
		// (16) Sweep
		// (17) Lifeboat
		// (18) Ordered Chaos
		// (19) South by Southeast
		
		// -------------- REGENT KNIGHT -------------
		// (20) Discord
		// (21) Rescue Op
		// (22) Metro
		// (23) Fueling the Fire
		// (24) Seventh Heaven

		// -------------- BISHOPS GAMBIT -------------
		// (25) Finale
		// (26) Balancing Act
		// (27) Home Turf
		// (28) Force of Habit
		// (29) Endless Skyway

		// -------------- MISC MISSIONS -------------
		// (0) Cornered
		// (1) Rift

public class MenuManager : MonoBehaviour 
{
	/// <summary>
	/// Playable captains follow None and Random, so Ko has the integer value 2.
	/// SelectRandomPlayer's draw of 1 to 12 maps to captains through lowercase names, not through
	/// these integer values.
	/// </summary>
	private enum Captain
	{
		None,
		Random,
		Ko,
		Adira,
		Sorenson,
		Ramik,
		Xiel,
		Godwin,
		Fenton,
		Eam,
		Idichi,
		Piro,
		Barius,
		Lonhiem
	};	
	
	private enum SkillLevel
	{
		Beginner = 0,
		Adept = 1,
		Skillful = 2,
		Expert = 3,
		Professional = 4
	};
	
	private enum CommandShipClass
	{
		Bishop = 0,
		Knight = 1,
		Rook = 2,
		Lancer = 3,
		Guard = 4
	};
	
	/// <summary>
	/// Set from Screen.fullScreen in ResetMe.
	/// </summary>
	private bool isFullscreen;
	/// <summary>
	/// ResetMe sets this to 2.
	/// </summary>
	private int playersHuman;
	private int playersAI;
	
	/// <summary>
	/// Opened in the system browser by the author button, from the Title or TitleHelpOverview2
	/// screen.
	/// </summary>
	private string myWebsite = "http://www.author-site.example";
	
	//to play music and other sounds
	public AudioClip introMusic;
	/// <summary>
	/// Played as one-shots through PlaySound: ok on a captain or sector pick, next on forward
	/// moves, back on backward moves and on quit.
	/// </summary>
	public AudioClip okSound;
	public AudioClip nextSound;
	public AudioClip backSound;
	
	//Vars to grab for starting the game
	private int shipsTotal;
	private int cShips;
	private int pawnsPerCommandShip;
	private int battlefield;
	/// <summary>
	/// One captain slot per player. MenuCaptainSelection writes p1Capt and p2Capt. The "start"
	/// button sets all four to None before CheckRandomPlayer fills the first two.
	/// </summary>
	private Captain p1Capt = Captain.Ko;
	private Captain p2Capt = Captain.Ko;
	private Captain p3Capt = Captain.Ko;
	private Captain p4Capt = Captain.Ko;
	
	//MENU STUFF
	private int currentPlayer = 1;
	
	
	/// <summary>
	/// GoToMenuScreen sets currentMenuScreen to one of these, and Update and MenuTextButtons branch
	/// on it to decide what Start, next, back and help do.
	/// </summary>
	private enum MenuScreen { Title, TitleHelp, TitleHelpOverview,
			TitleHelpOverview2,	CaptainSelect, CaptainSelectHelp,
			CaptainSelectHelp2,	SectorSelect, SectorSelectHelp,
			SectorSelectHelp2, Tutorial, Settings, Options,
			Profile, Off};
	
	private MenuScreen currentMenuScreen;
	/// <summary>
	/// Written only by SetPrevMenuScreen.
	/// </summary>
	private MenuScreen prevMenuScreen;
	
	//colors for hovers
	public Color hoverCaptainColor;
	/// <summary>
	/// Public, so these colours are set in the Inspector.
	/// </summary>
	public Color selectedCaptainColor;
	public Color hoverTextColor;
	public Color onTextColor;
	public Color offTextColor;
	
	// move messages*******
	private string cameraMove = "menu camera move";
	
	//vectors for settings iTween
	public float headerX;
	public float headerY;
	public float length;
	/// <summary>
	/// Public tween settings, set in the Inspector.
	/// </summary>
	public iTween.EasingType easeType;
	
	//Camera menu X, Y
	//all the values the camera moves
	private float titleMenuScreenX;
	/// <summary>
	/// Fields without an initializer stay 0, so the title screen sits at (0, 0). Each help page is
	/// 27 units above the one before it, settings is 27 below, and the captain select, sector
	/// select and options columns sit at X 40, 80 and 120.
	/// </summary>
	private float titleMenuScreenY;
	
	private float titleHelpMenuScreenX;
	private float titleHelpMenuScreenY = 27.0f;
	private float titleHelpOverviewMenuScreenX;
	private float titleHelpOverviewMenuScreenY = 54.0f;
	private float titleHelpOverview2MenuScreenX;
	private float titleHelpOverview2MenuScreenY = 81.0f;
	private float settingsScreenX;
	private float settingsScreenY = -27.0f;
	private float captSelectMenuScreenX = 40.0f;
	private float captSelectMenuScreenY;
	
	private float captSelectHelpMenuScreenX = 40.0f;
	private float captSelectHelpMenuScreenY = 27.0f;
	private float captSelectHelp2MenuScreenX = 40.0f;
	private float captSelectHelp2MenuScreenY = 54.0f;
	private float sectorSelectMenuScreenX = 80.0f;
	private float sectorSelectMenuScreenY;
	
	private float sectorSelectHelpMenuScreenX = 80.0f;
	private float sectorSelectHelpMenuScreenY = 27.0f;
	private float optionsScreenX = 120.0f;
	private float optionsScreenY;
	
	/// <summary>
	/// Toggled between "sector" and "scenario" by the scenario button and broadcast as "menu sector
	/// screen".
	/// </summary>
	private string sectorScreen = "sector";
	
	/// <summary>
	/// Sector name and scenario number that play hands to GoToSector. MenuSectorSet overwrites
	/// them; if nothing was picked, play loads "mk_openSpace1".
	/// </summary>
	private string currentSectorID = "open space";
	private int currentActiveID = 1;
	
	//screenshot number but doesn't overwrite older ones
	private int screenshotID;
	
	//Arrays to hold the number of AI/player ships (PER COMMAND SHIP), and how many pawns per command ship
	private static Dictionary<string,int> OSTotalArray;
	/// <summary>
	/// Static, so these belong to the class and are shared by every MenuManager instance.
	/// </summary>
	private static Dictionary<string,int> OSCommandShipArray;
	private static Dictionary<string,int> OSPawnsPerCommandShipArray;
	
	private static Dictionary<string,int> KFTotalArray;
	private static Dictionary<string,int> KFCommandShipArray;
	private static Dictionary<string,int> KFPawnsPerCommandShipArray;
	
	private static Dictionary<string,int> ASTotalArray;
	private static Dictionary<string,int> ASCommandShipArray;
	private static Dictionary<string,int> ASPawnsPerCommandShipArray;
	
	private static Dictionary<string,int> LRTotalArray;
	private static Dictionary<string,int> LRCommandShipArray;
	private static Dictionary<string,int> LRPawnsPerCommandShipArray;
	
	private static Dictionary<string,int> RKTotalArray;
	private static Dictionary<string,int> RKCommandShipArray;
	private static Dictionary<string,int> RKPawnsPerCommandShipArray;
	
	private static Dictionary<string,int> BGTotalArray;
	private static Dictionary<string,int> BGCommandShipArray;
	private static Dictionary<string,int> BGPawnsPerCommandShipArray;
	
	private static Dictionary<string,int> MSTotalArray;
	private static Dictionary<string,int> MSCommandShipArray;
	private static Dictionary<string,int> CommandShipArray;
	private static Dictionary<string,int> PawnsPerCommandShipArray;
	
	
	/// <summary>
	/// Registers the five message handlers and resets the menu state. Awake runs before any Start,
	/// so the handlers are in place before Start's broadcast. MessengersOff removes these same
	/// five, so any handler added here must also be removed there.
	/// </summary>
	void Awake ()
	{
		//========================
		// Add Listeners
		//========================
		Messenger<int>.AddListener("select player", SelectPlayer);
		// Buttons report as (senderID, type). MenuTextButtons acts only on type "click" for nearly
		// every sender.
		Messenger<string, string>.AddListener("menu text button", MenuTextButtons);
		// SelectPlayer and SelectRandomPlayer broadcast this same message, so their broadcasts
		// come back here and set the current player's captain.
		Messenger<string>.AddListener("menu captain select", MenuCaptainSelection);
		Messenger<string, int>.AddListener("menu sector active", MenuSectorSet);
		Messenger.AddListener("messengers off", MessengersOff);
		
		
		//========================
		// Clears Variables 
		//========================
		ResetMe();
		
	}
	
	void Start ()
	{	
		// ResetMe in Awake has set currentPlayer to 1, so listeners start with the first player
		// marked.
		Messenger<int>.Broadcast("menu current player", currentPlayer);
		// Hands introMusic to iTween's stab call on this object.
		iTween.stab(gameObject,null,1.0f,null,introMusic);
	}
	
	/// <summary>
	/// Checks input each frame. The screenshot button wins when both are pressed, because Start is
	/// only examined in the else branch. Start routes to the same handler a clicked button would,
	/// chosen by currentMenuScreen.
	/// </summary>
	void Update ()
	{
		//Screenshots for Piece
		if(Input.GetButtonDown("Screenshot"))
		{
			// Incremented before the capture, so the first file of a run is numbered 1.
			screenshotID++;
			Application.CaptureScreenshot("Kaizer_MainMenu_" + screenshotID + ".png");
		}
		
		else if (Input.GetButtonDown("Start"))
		{
			//goes to the player next screen (from Captain Select screen)
			if (currentMenuScreen	== 	MenuScreen.CaptainSelect)
			{
				// On captain select, Start works like the player next button: player 1 passes to
				// player 2, and player 2 moves on to sector select.
				MenuTextButtons("player next", "click");
			}
			else if (currentMenuScreen	== 	MenuScreen.SectorSelect)
			{
				// On sector select, Start launches the chosen sector and scenario just as the play
				// button does.
				MenuTextButtons("play", "click");
			}
			else if (currentMenuScreen	==	MenuScreen.TitleHelp || 
			currentMenuScreen	== 	MenuScreen.TitleHelpOverview ||
			currentMenuScreen	== 	MenuScreen.TitleHelpOverview2)
			{
				// Help pages advance with Start; from the second overview page, "next" returns to
				// the title screen.
				MenuTextButtons("next", "click");
			}
			else if (currentMenuScreen	== 	MenuScreen.CaptainSelectHelp ||
			currentMenuScreen	== 	MenuScreen.SectorSelectHelp)
			{
				// On these two help screens Start goes back, to captain select or sector select.
				// Title, Settings and CaptainSelectHelp2 have no branch here, so Start does
				// nothing on them.
				MenuTextButtons("back", "click");
			}
		}
		
		
	}
	
	/// <summary>
	/// Puts the menu back to its starting state: player 1 picking, two humans, the default sector
	/// and scenario, Ko in the first three captain slots, and the title screen.
	/// </summary>
	private void ResetMe ()
	{
		
		currentPlayer = 1;
		playersHuman = 2;
		
		currentSectorID = "open space";
		currentActiveID = 1;
		
		p1Capt = Captain.Ko;
		p2Capt = Captain.Ko;
		p3Capt = Captain.Ko;
		
		currentMenuScreen = MenuScreen.Title;
		
		// Records whether the application is running full screen at this moment.
		isFullscreen = (Screen.fullScreen) ? true : false;

	}
	
	/// <summary>
	/// Each case sets currentMenuScreen before broadcasting the camera target under cameraMove, so
	/// the next button press is judged against the new screen. A name without a case only logs, and
	/// leaves both the screen and the camera unchanged.
	/// </summary>
	private void GoToMenuScreen (string screen)
	{
		//returns to title screen
		switch (screen)
		{
			case "title":
				
				currentMenuScreen = MenuScreen.Title;	//Title screen
			
				// Both title coordinates are uninitialized fields, so this sends (0, 0).
				Messenger<float, float>.Broadcast(cameraMove, titleMenuScreenX, titleMenuScreenY);
				break;
		
		
		//help on the title screen	
			case "title help":
		
				currentMenuScreen = MenuScreen.TitleHelp;
		
				// Example: "title help" sends (0, 27), one step above the title screen.
				Messenger<float, float>.Broadcast(cameraMove, titleHelpMenuScreenX, titleHelpMenuScreenY);
			
				break;
				
		//help - overview		
			case "title help overview":
		
				currentMenuScreen = MenuScreen.TitleHelpOverview;
		
				Messenger<float, float>.Broadcast(cameraMove, titleHelpOverviewMenuScreenX, titleHelpOverviewMenuScreenY);
			
				break;
				
				
				
		//help - overview -2	
			case "title help overview 2":
		
				currentMenuScreen = MenuScreen.TitleHelpOverview2;
		
				Messenger<float, float>.Broadcast(cameraMove, titleHelpOverview2MenuScreenX, titleHelpOverview2MenuScreenY);
			
				break;
		
		//settings
			case "settings":
		
				currentMenuScreen = MenuScreen.Settings;
			
				// Sends (0, -27), below the title screen.
				Messenger<float, float>.Broadcast(cameraMove, settingsScreenX, settingsScreenY);
				break;
		
				
		//CAPTAIN SELECT	
			case "captain select":
		
				currentMenuScreen = MenuScreen.CaptainSelect;
			
				// Captain select is one column to the right of the title, at (40, 0); its help
				// pages are at (40, 27) and (40, 54).
				Messenger<float, float>.Broadcast(cameraMove, captSelectMenuScreenX, captSelectMenuScreenY);
				break;
				
				
				
		//captain select help	
			case "captain select help":
		
				currentMenuScreen = MenuScreen.CaptainSelectHelp;
			
				Messenger<float, float>.Broadcast(cameraMove, captSelectHelpMenuScreenX, captSelectHelpMenuScreenY);
				
				break;
				
		//captain select help 2
			case "captain select help 2":
		
				currentMenuScreen = MenuScreen.CaptainSelectHelp2;
			
				Messenger<float, float>.Broadcast(cameraMove, captSelectHelp2MenuScreenX, captSelectHelp2MenuScreenY);
				
				break;
				
				
		//SECTOR SELECT	
			case "sector select":
				
				currentMenuScreen = MenuScreen.SectorSelect;
			
				// Sends (80, 0), the column after captain select; its help page is 27 units above,
				// at (80, 27).
				Messenger<float, float>.Broadcast(cameraMove, sectorSelectMenuScreenX, sectorSelectMenuScreenY);
				break;
				
				
		//SECTOR SELECT HELP	
			case "sector select help":
				
				currentMenuScreen = MenuScreen.SectorSelectHelp;
			
				Messenger<float, float>.Broadcast(cameraMove, sectorSelectHelpMenuScreenX, sectorSelectHelpMenuScreenY);
				break;
				
			default: Debug.Log("MenuManager recieved call of " + screen + ". No case found in GoToMenuScreen().");
				break;
		}
	}
	
	/// <summary>
	/// Copies the screen currently shown. Calling it after GoToMenuScreen would store the new
	/// screen instead of the one being left.
	/// </summary>
	private void SetPrevMenuScreen ()
	{
		prevMenuScreen = currentMenuScreen;
	}
	
	/// <summary>
	/// Yields for the given seconds and then ends; it delays a caller only if that caller waits on
	/// it with yield return.
	/// </summary>
	private IEnumerator WaitForStart(float seconds)
	{
		yield return new WaitForSeconds(seconds);
	}
	
	
	//CLICKING BUTTON FUNCTIONS
	
	//these are used for the captains select and tutorial and rules menu (#8)
	//leaving a captain order for optimization of iteration
	void MenuTextButtons(string senderID, string type)
	{
		
		// Dispatches first on senderID and then on type. Many cases also branch on
		// currentMenuScreen, so the same button can lead to different screens. An unknown senderID
		// only logs.
		switch (senderID)
		{
			//-------------tutorial------------//
			case "tutorial":
				// "tutorial" and "new game" are matched, so they reach no log, but take no action.
				break;
			
			// Quick start: loads a sector drawn from all eighteen random cases, after both players
			// get random captains.
			case "start":
				switch (type)
				{
					case "click":
						PlaySound("next", 1f);
						Screen.showCursor = false;
						
						// Clearing the slots to None makes CheckRandomPlayer treat both players as
						// unpicked.
						p1Capt = Captain.None;
						p2Capt = Captain.None;
						p3Capt = Captain.None;
						p4Capt = Captain.None;
						
						CheckRandomPlayer();
						// Must come after CheckRandomPlayer: the random picks travel through the
						// "menu captain select" listener, which this call removes.
						SendMessengersOff();
						GoToRandomSector(0, 0);
						break;
				}
				break;
			
			//-------------sp------------//
			case "new game":
				break;
			//-------------mp------------//
			case "vs":
				// Moves from the title column to captain select.
				switch (type)
				{
					case "click":
						PlaySound("next", 1f);
						GoToMenuScreen("captain select");
						break;
						
					default: Debug.Log("MenuManager recieved call from " + 
					senderID + " with msg: " + type + ". No case for type in MenuTextButtons().");
						break;
				}
				break;
			
			case "settings":
				switch (type)
				{
					case "click":
						// Acts only from the title screen; a click on any other screen is ignored
						// without a log.
						switch (currentMenuScreen)
						{
							case MenuScreen.Title:
								PlaySound("next", 1f);
								GoToMenuScreen("settings");
								break;
						}
					break;
				}
				break;
			
			case "options":
				switch (type)
				{
					case "click":
						switch (currentMenuScreen)
						{
							case MenuScreen.Title:
								PlaySound("next", 1f);
								GoToMenuScreen("options");
								break;
						}
					break;
				}
				break;

				
			//--------Next --------	
			case "next":
				// Forward links: TitleHelp to overview, overview to overview 2, and overview 2
				// back to the title. CaptainSelectHelp goes to help 2, and help 2 back to captain
				// select.
				switch (type)
				{
					case "click":
						PlaySound("next", 1f);
						// The next sound plays before the screen check, so it also plays on
						// screens that have no case below.
						switch (currentMenuScreen)
						{
							case MenuScreen.TitleHelp:
								GoToMenuScreen("title help overview");
								break;
							
							case MenuScreen.TitleHelpOverview:
								GoToMenuScreen("title help overview 2");
								break;
							
							case MenuScreen.CaptainSelectHelp:
								GoToMenuScreen("captain select help 2");
								break;
							
							case MenuScreen.CaptainSelectHelp2:
								GoToMenuScreen("captain select");
								break;
							
							case MenuScreen.TitleHelpOverview2:
								GoToMenuScreen("title");
								break;
							
						}
					break;
				}
				break;
				
			//--------Back --------		
			case "back":
				switch (type)
				{
					case "click":
						PlaySound("back", 1f);
						// Backward links: TitleHelp, Settings and CaptainSelect go to the title,
						// SectorSelect goes to captain select, and each deeper help page goes to
						// the page before it. Any other screen logs.
						switch (currentMenuScreen)
						{
							case MenuScreen.TitleHelp:
								GoToMenuScreen("title");
								break;
							
							case MenuScreen.TitleHelpOverview:
								GoToMenuScreen("title help");
								break;
							
							case MenuScreen.TitleHelpOverview2:
								GoToMenuScreen("title help overview");
								break;
							
							case MenuScreen.Settings:
								GoToMenuScreen("title");
								break;
							
							case MenuScreen.CaptainSelect:
								GoToMenuScreen("title");
								break;
							
							case MenuScreen.CaptainSelectHelp:
								GoToMenuScreen("captain select");
								break;
							
							case MenuScreen.CaptainSelectHelp2:
								GoToMenuScreen("captain select help");
								break;
							
							case MenuScreen.SectorSelect:
								GoToMenuScreen("captain select");
								break;
							
							case MenuScreen.SectorSelectHelp:
								GoToMenuScreen("sector select");
								break;
							
							default: Debug.Log("MenuManager recieved call from " + 
							senderID + " with msg: " + type + ". No case for type in MenuTextButtons().");
								break;
						}
						break;
				}
				break;
			
			case "player next":
				switch (type)
				{
					case "click":
						
						if (currentMenuScreen == MenuScreen.CaptainSelect)
						{
							// From player 1 this only switches the picker to player 2 and stays on
							// the screen; from player 2 it plays the next sound and moves on to
							// sector select.
							switch (currentPlayer)
							{
								case 1: SelectPlayer(2);
									break;
								case 2:
									PlaySound("next", 1f);
									GoToMenuScreen("sector select");
									break;
							}
						}
						break;
				}
				break;
				
				
			case "player back":
				switch (type)
				{
					case "click":
	
						if (currentMenuScreen == MenuScreen.CaptainSelect)
						{
							// Only player 2 can step back, to player 1; from player 1 nothing
							// happens.
							switch (currentPlayer)
							{
								case 2: SelectPlayer(1);
									break;
							}
							
						}
						break;
				}
				break;
				
			
			case "scenario button" : 
				switch (type)
				{
					case "click":
			
						// Flips between the two sector-screen views on each click and tells
						// listeners which one is now shown.
						if (sectorScreen == "sector")
						{
							sectorScreen = "scenario";
						}
						else if (sectorScreen == "scenario")
						{
							sectorScreen = "sector";
						}
						Messenger<string>.Broadcast("menu sector screen", sectorScreen);
				
						break;
				}
				break;
				
			case "randomSmall" :
				switch (type)
				{
					case "click":
						Screen.showCursor = false;
						CheckRandomPlayer();
						SendMessengersOff();
						// Draws cases 0 to 9 of GoToRandomSector: scenarios 1 to 3 of the first
						// three sectors, plus lost rooks scenario 1.
						GoToRandomSector(0, 9);
						break;
				}
				break;
				
			case "randomMedium" :
				switch (type)
				{
					case "click":
						Screen.showCursor = false;
						CheckRandomPlayer();
						SendMessengersOff();
						// Cases 10 to 15: lost rooks 2 and 3, regent knight 1 to 3, and bishops
						// gambit 1.
						GoToRandomSector(10, 15);
						break;
				}
				break;
				
			case "randomAll" :
				switch (type)
				{
					case "click":
						Screen.showCursor = false;
						CheckRandomPlayer();
						SendMessengersOff();
						// (0, 0) widens the draw to every case, 0 to 17.
						GoToRandomSector(0, 0);
						break;
				}
				break;
				
			case "play":
				switch (type)
				{
					case "click":
						PlaySound("next", 1f);
						Screen.showCursor = false;
						CheckRandomPlayer();
						SendMessengersOff();
			
						// Uses the sector and scenario last set through MenuSectorSet, or "open
						// space" and 1 from ResetMe.
						GoToSector(currentSectorID, currentActiveID);	//pass in the sectorID so I can send it to the gameManager as well as the scenario
						
						break;
				}
				break;
				
			case "fullscreen":
				switch (type)
				{
					case "click":
						PlaySound("next", 1f);
						// Keeps the current width and height and flips only the full-screen flag.
						if (Screen.fullScreen)
						{
							Screen.SetResolution(Screen.width, Screen.height, false);
						}
						else
						{
							Screen.SetResolution(Screen.width, Screen.height, true);
						}
						break;
				}
				break;
				
			case "help":
				switch (type)
				{
					case "click":
						PlaySound("next", 1f);
						switch (currentMenuScreen)
						{
							case MenuScreen.Title:
								GoToMenuScreen("title help");
								break;
						
							case MenuScreen.CaptainSelect:
								GoToMenuScreen("captain select help");
								break;
							
							case MenuScreen.SectorSelect:
								GoToMenuScreen("sector select help");
								break;

						}
						break;
				}
				break;
				
			case "author":
				switch (type)
				{
					case "click":
						// The link opens only from the title screen or the second overview page;
						// other screens ignore the click.
						switch (currentMenuScreen)
						{
							case MenuScreen.Title:
							PlaySound("next", 1f);
							Application.OpenURL(myWebsite);
							break;
							
							case MenuScreen.TitleHelpOverview2:
							PlaySound("next", 1f);
							Application.OpenURL(myWebsite);
							break;
							
						}
						break;
				}
				break;
		
		//QUIT GAME
			case "quit" :
				
				//when ready to end the game and quit
				PlaySound("back", 1f);
				// Started by name, so the string must match the QuitGame method. The back sound
				// plays during the coroutine's one-second wait.
				StartCoroutine("QuitGame");
				
				break;
				
			default: Debug.Log("MenuManager recieved call from " + 
				senderID + " with msg: " + type + ". No case for sender in MenuTextButtons().");
				break;
		}
		
	}
	
	IEnumerator QuitGame()
	{
		// Tells listeners the game is quitting and gives them one second before the application
		// quits.
		Messenger.Broadcast("quit game");
		yield return new WaitForSeconds(1.0f);
		Application.Quit();
	}
	
	//previously the Play button checked the Captain's selected if they were still on "Random". If so, we would pass in the 
	//random number associatived with the Captain's Number into the Enum as a parameter in SelectRandomPlayer(1/2). Now
	//we are checking this at Play because we first need to add a Random player (a number per Captain) so that when 
	//Random is clicked the enum can pull a random number.
	private void CheckRandomPlayer ()
	{
		// Only the first two slots are checked. A slot still at None gets a random captain through
		// SelectRandomPlayer; a slot that holds a pick is left alone.
		if (p1Capt == Captain.None)
		{
			SelectRandomPlayer (1);
		}
		
		if (p2Capt == Captain.None)
		{
			SelectRandomPlayer (2);
		}
	}
	
	//send primary or secondary from Gui Buttons
	private void SelectPlayer (int player)
	{
		// Makes player 1 or 2 the current picker, then re-broadcasts that player's stored captain
		// as a lowercase name so listeners can mark it. MenuCaptainSelection receives the same
		// broadcast and stores the name again. Any number other than 1 or 2 does nothing.
		switch (player)
		{
			case 1:
				// Set before the broadcasts below, so MenuCaptainSelection writes into this
				// player's slot.
				currentPlayer = 1;
			
				//Tell Leftbutton to stop and mark box
				Messenger<int>.Broadcast("menu current player", currentPlayer);
			
			
				if (p1Capt == Captain.Ko) 
				{
					Messenger<string>.Broadcast("menu captain select", "ko");
				}
				else if (p1Capt == Captain.Adira) 
				{
					Messenger<string>.Broadcast("menu captain select", "adira");
				}
				else if (p1Capt == Captain.Sorenson) 
				{
					Messenger<string>.Broadcast("menu captain select", "sorenson");
				}
				else if (p1Capt == Captain.Ramik) 
				{
					Messenger<string>.Broadcast("menu captain select", "ramik");
				}
				else if (p1Capt == Captain.Xiel) 
				{
					Messenger<string>.Broadcast("menu captain select", "xiel");
				}
				else if (p1Capt == Captain.Godwin) 
				{
					Messenger<string>.Broadcast("menu captain select", "godwin");
				}
				else if (p1Capt == Captain.Fenton) 
				{
					Messenger<string>.Broadcast("menu captain select", "fenton");
				}
				else if (p1Capt == Captain.Eam) 
				{
					Messenger<string>.Broadcast("menu captain select", "eam");
				}
				else if (p1Capt == Captain.Idichi)
				{
					Messenger<string>.Broadcast("menu captain select", "idichi");
				}
				else if (p1Capt == Captain.None)
				{
					Messenger<string>.Broadcast("menu captain select", "none");
				}
				
				else 
				{
					Debug.LogError("Captain not found in SelectPlayer. -MenuManger");
				}
				
				
				break;
			case 2:
				currentPlayer = 2;
			
				//Tell Leftbutton to stop and mark box
				Messenger<int>.Broadcast("menu current player", currentPlayer);
			
			
				if (p2Capt == Captain.Ko) 
				{
					Messenger<string>.Broadcast("menu captain select", "ko");
				}
				else if (p2Capt == Captain.Adira) 
				{
					Messenger<string>.Broadcast("menu captain select", "adira");
				}
				else if (p2Capt == Captain.Sorenson) 
				{
					Messenger<string>.Broadcast("menu captain select", "sorenson");
				}
				else if (p2Capt == Captain.Ramik) 
				{
					Messenger<string>.Broadcast("menu captain select", "ramik");
				}
				else if (p2Capt == Captain.Xiel) 
				{
					Messenger<string>.Broadcast("menu captain select", "xiel");
				}
				else if (p2Capt == Captain.Godwin) 
				{
					Messenger<string>.Broadcast("menu captain select", "godwin");
				}
				else if (p2Capt == Captain.Fenton) 
				{
					Messenger<string>.Broadcast("menu captain select", "fenton");
				}
				else if (p2Capt == Captain.Eam) 
				{
					Messenger<string>.Broadcast("menu captain select", "eam");
				}
				else if (p2Capt == Captain.Idichi)
				{
					Messenger<string>.Broadcast("menu captain select", "idichi");
				}
				else if (p2Capt == Captain.None)
				{
					Messenger<string>.Broadcast("menu captain select", "none");
				}
				
				else 
				{
					Debug.LogError("Captain not found in SelectPlayer. -MenuManger");
				}
			
			
				break;
		}
	}
	
	//send primary or secondary from Gui Buttons
	//when hitting Random, we assign the ranodm number with this function as a number assoicated with a captain
	private void SelectRandomPlayer (int player)
	{
		// SelectPlayer runs first so currentPlayer points at this slot; MenuCaptainSelection then
		// stores the random broadcast below in that player's captain.
		SelectPlayer(player);
		
		// The int overload excludes the upper bound, so the draw is 1 to 12, one value for each
		// case below. For example, 10 broadcasts "barius", which MenuCaptainSelection stores as
		// Captain.Barius.
		int rand = Random.Range(1, 13);
		
		switch (rand)
		{
			case 1: Messenger<string>.Broadcast("menu captain select", "ko");
				break;
			case 2: Messenger<string>.Broadcast("menu captain select", "adira");
				break;
			case 3: Messenger<string>.Broadcast("menu captain select", "sorenson");
				break;
			case 4: Messenger<string>.Broadcast("menu captain select", "ramik");
				break;
			case 5: Messenger<string>.Broadcast("menu captain select", "xiel");
				break;
			case 6: Messenger<string>.Broadcast("menu captain select", "godwin");
				break;
			case 7: Messenger<string>.Broadcast("menu captain select", "fenton");
				break;
			case 8: Messenger<string>.Broadcast("menu captain select", "eam");
				break;
			case 9: Messenger<string>.Broadcast("menu captain select", "idichi");
				break;
			case 10: Messenger<string>.Broadcast("menu captain select", "barius");
				break;
			case 11: Messenger<string>.Broadcast("menu captain select", "lonhiem");
				break;
			case 12: Messenger<string>.Broadcast("menu captain select", "piro");
				break;
			
			default: Debug.LogError("Didn't get a correct random range for random player");
					 Messenger<string>.Broadcast("menu captain select", "ko");
				break;
		}
	}
	
	private void MenuCaptainSelection (string selectedCaptain)
	{
		
		// Plays on every pick, including the ones that SelectPlayer and SelectRandomPlayer
		// broadcast.
		PlaySound("ok", 1f);	//CaptainSelect
		
		//probably save in a static class
		switch (currentPlayer)
		{
			// Stores the name in the slot of currentPlayer. An unknown name, or a player other
			// than 1 or 2, changes nothing.
			case 1:
				
				switch (selectedCaptain)
				{
					case "ko": p1Capt = Captain.Ko;
						break;
					case "adira": p1Capt = Captain.Adira;
						break;
					case "sorenson": p1Capt = Captain.Sorenson;
						break;
					case "ramik": p1Capt = Captain.Ramik;
						break;
					case "xiel": p1Capt = Captain.Xiel;
						break;
					case "godwin": p1Capt = Captain.Godwin;
						break;
					case "fenton": p1Capt = Captain.Fenton;
						break;
					case "eam": p1Capt = Captain.Eam;
						break;
					case "idichi": p1Capt = Captain.Idichi;
						break;
					case "barius": p1Capt = Captain.Barius;
						break;
					case "lonhiem": p1Capt = Captain.Lonhiem;
						break;
					case "piro": p1Capt = Captain.Piro;
						break;
					case "none": p1Capt = Captain.None;
						break;
				}
				
				break;
				
			case 2:
				
				
				switch (selectedCaptain)
				{
					case "ko": p2Capt = Captain.Ko;
						break;
					case "adira": p2Capt = Captain.Adira;
						break;
					case "sorenson": p2Capt = Captain.Sorenson;
						break;
					case "ramik": p2Capt = Captain.Ramik;
						break;
					case "xiel": p2Capt = Captain.Xiel;
						break;
					case "godwin": p2Capt = Captain.Godwin;
						break;
					case "fenton": p2Capt = Captain.Fenton;
						break;
					case "eam": p2Capt = Captain.Eam;
						break;
					case "idichi": p2Capt = Captain.Idichi;
						break;
					case "barius": p2Capt = Captain.Barius;
						break;
					case "lonhiem": p2Capt = Captain.Lonhiem;
						break;
					case "piro": p2Capt = Captain.Piro;
						break;
					case "none": p2Capt = Captain.None;
						break;
				}
				
				break;

		}
	}
	
	private void SendMessengersOff ()
	{
		// A broadcast rather than a direct call, so every listener of "messengers off"
		// unregisters, this class included through MessengersOff.
		Messenger.Broadcast("messengers off");
	}
	
	private void GoToRandomSector (int shipMin, int shipMax)
	{
		int rand;		//holds the random number
		
		// The pair bounds the draw, both ends included: (0, 9) and (10, 15) draw among those
		// cases, and (0, 0) among all of them.
		if (shipMax == 0 && shipMin == 0)
		{
			//18 possible sectors/scenarios
			shipMax = 17;
		}
		// With (0, 0), shipMax has become 17 and Range(0, 18) yields 0 to 17, because the int
		// overload excludes its upper bound.
		rand = Random.Range (shipMin, shipMax + 1);
		
		// Three cases per sector, for scenarios 1 to 3 of the six sectors in listed order. For
		// example, 13 loads regent knight scenario 2, the scene "mk_regentKnight2".
		switch (rand)
		{
			case 0: GoToSector("open space", 1);		//Sector 1, Scenario 1, Intercept Orders
				break;
			case 1: GoToSector("open space", 2);		//Sector 1, Scenario 2, The Global Goal
				break;
			case 2: GoToSector("open space", 3);		//Sector 1, Scenario 3, Hyper Intense
				break;
			case 3: GoToSector("kings forward", 1);		//Sector 2, Scenario 1, Guerrilla
				break;
			case 4: GoToSector("kings forward", 2);		//Sector 2, Scenario 2, Supply Lines
				break;
			case 5: GoToSector("kings forward", 3);		//Sector 2, Scenario 3, Zeal
				break;
			case 6: GoToSector("ascension", 1);			//Sector 3, Scenario 1, Gustwind
				break;
			case 7: GoToSector("ascension", 2);			//Sector 3, Scenario 2, King of the Hill
				break;
			case 8: GoToSector("ascension", 3);			//Sector 3, Scenario 3, Rogue
				break;
			case 9: GoToSector("lost rooks", 1);		//Sector 4, Scenario 1, hitman
				break;
			case 10: GoToSector("lost rooks", 2);		//Sector 4, Scenario 2, boogie woogie
				break;
			case 11: GoToSector("lost rooks", 3);		//Sector 4, Scenario 3, ordered chaos
				break;
			case 12: GoToSector("regent knight", 1);		//Sector 5, Scenario 1, discord
				break;
			case 13: GoToSector("regent knight", 2);		//Sector 5, Scenario 2, rescue op
				break;
			case 14: GoToSector("regent knight", 3);		//Sector 5, Scenario 3, metro
				break;
			case 15: GoToSector("bishops gambit", 1);		//Sector 6, Scenario 1, finale
				break;
			case 16: GoToSector("bishops gambit", 2);		//Sector 6, Scenario 2, balancing act
				break;
			case 17: GoToSector("bishops gambit", 3);		//Sector 6, Scenario 3, home turf
				break;
			default: Debug.LogError("Bad random number, in GoToRandomNumber. randNum = " + rand + " -MenuManger");
				break;
		}
	}
	
	private void GoToSector (string sectorID, int activeID)
	{
		// The six main sectors accept scenarios 1 to 4, "cornered" accepts only 1, and "rift"
		// accepts 1 or 2. An unknown sector logs an error. An unknown scenario in a known sector
		// loads nothing and writes no log.
		switch(sectorID)
		{
			case "open space" :
					switch (activeID)
					{
						case 1 : Application.LoadLevel("mk_openSpace1");
							break;
						case 2 : Application.LoadLevel("mk_openSpace2");
							break;
						case 3 : Application.LoadLevel("mk_openSpace3");
							break;
						case 4 : Application.LoadLevel("mk_openSpace4");
							break;
					}
				break;
			
			case "kings forward" :
					switch (activeID)
					{
						case 1 : Application.LoadLevel("mk_kingsForward1");
							break;
						case 2 : Application.LoadLevel("mk_kingsForward2");
							break;
						case 3 : Application.LoadLevel("mk_kingsForward3");
							break;
						case 4 : Application.LoadLevel("mk_kingsForward4");
							break;
					}
				break;
			
			case "ascension" :
					switch (activeID)
					{
						case 1 : Application.LoadLevel("mk_ascension1");
							break;
						case 2 : Application.LoadLevel("mk_ascension2");
							break;
						case 3 : Application.LoadLevel("mk_ascension3");
							break;
						case 4 : Application.LoadLevel("mk_ascension4");
							break;
					}
				break;
			
			case "lost rooks" :
					switch (activeID)
					{
						case 1 : Application.LoadLevel("mk_lostRooks1");
							break;
						case 2 : Application.LoadLevel("mk_lostRooks2");
							break;
						case 3 : Application.LoadLevel("mk_lostRooks3");
							break;
						case 4 : Application.LoadLevel("mk_lostRooks4");
							break;
					}
				break;
			
			case "regent knight" :
					switch (activeID)
					{
						case 1 : Application.LoadLevel("mk_regentKnight1");
							break;
						case 2 : Application.LoadLevel("mk_regentKnight2");
							break;
						case 3 : Application.LoadLevel("mk_regentKnight3");
							break;
						case 4 : Application.LoadLevel("mk_regentKnight4");
							break;
					}
				break;
			
			case "bishops gambit" :
					switch (activeID)
					{
						case 1 : Application.LoadLevel("mk_bishopsGambit1");
							break;
						case 2 : Application.LoadLevel("mk_bishopsGambit2");
							break;
						case 3 : Application.LoadLevel("mk_bishopsGambit3");
							break;
						case 4 : Application.LoadLevel("mk_bishopsGambit4");
							break;
					}
				break;
			
			// These two sectors are not among GoToRandomSector's cases, so only play with a
			// matching MenuSectorSet pick reaches them.
			case "cornered" :
					switch (activeID)
					{
						case 1 : Application.LoadLevel("ms_cornered1");
							break;
					}
				break;
			
			case "rift" :
					switch (activeID)
					{
						case 1 : Application.LoadLevel("ms_rift1");
							break;
						case 2 : Application.LoadLevel("ms_rift2");
							break;
					}
				break;
			
			default : Debug.LogError("GoToSector in MenuManager was called but sector doesn't exist! activeID = " + activeID);
				break;
		}
		
	}
	
	private void PlaySound (string sound, float volume)
	{
		// Plays the named clip as a one-shot on this object's AudioSource, so a new sound does not
		// stop one already playing. An unknown name logs an error.
		switch (sound)
		{
			case "ok" : audio.PlayOneShot(okSound, volume);
				break;
			case "next" : audio.PlayOneShot(nextSound, volume);
				break;
			case "back" : audio.PlayOneShot(backSound, volume);
				break;
			case "intro" : audio.PlayOneShot(introMusic, volume);
				break;
			default: Debug.LogError("Wrong sound type for piece. Sound = " + sound);
				break;
		}
	}
	
	
	//remove all listeners.
	void MessengersOff()
	{
		// Must match Awake's registrations in message name, signature and handler, or the handler
		// stays registered.
		Messenger<int>.RemoveListener("select player", SelectPlayer);
		Messenger<string, string>.RemoveListener("menu text button", MenuTextButtons);
		Messenger<string>.RemoveListener("menu captain select", MenuCaptainSelection);
		Messenger<string, int>.RemoveListener("menu sector active", MenuSectorSet);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	private void MenuSectorSet (string sectorID, int activeID)
	{
		// Stores the picked sector and scenario for a later play click; no level loads until then.
		PlaySound("ok", 1f);
		currentSectorID = sectorID;
		currentActiveID = activeID;
	}

}

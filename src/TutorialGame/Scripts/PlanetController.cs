using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is a basic cs file. It is basically responsible for handling everything to do with planets, game stats and script connections.
/// I've tried to keep it short, but I'm afraid it is quite long anyway :-)
/// 
/// Good luck.
/// </summary>
public class PlanetController : MonoBehaviour
{
	/// <summary>
	/// PlanetSprites[id] is read for ids 0 to 15, so the array must hold at least sixteen sprites
	/// or CreatePlanet throws.
	/// </summary>
	public Sprite[] PlanetSprites;						//This is an array of sprites. You will need to set the length of they array to the number of sprites you use.
	public GameObject PlanetPrefab;						//This is a prefabricated planet. It contains all necessary scripts to handle a planet in the game by default.
	
	/// <summary>
	/// The array holds sixteen entries indexed by planet id; id 15 is the home world. Every loop
	/// over it assumes no entry is null.
	/// </summary>
	private Planet[] planets;							//This is an array of all planets in the game.
	/// <summary>
	/// This is set only in Start after all sixteen planets exist, so a non-null value means the
	/// planets array is filled.
	/// </summary>
	public static PlanetController CurrentController;	//Yay, a singleton!

	public Battle CurrentBattle;						//This is the current battle. It holds all information about the battle.

	public GUISkin Skin;								//This is a default styling skin.
	public GUISkin BuildSkin;							//This is a skin used by the build window.

	/// <summary>
	/// Workers and Incentive are capped at 999 at the end of each ProcessTurn.
	/// </summary>
	public int Workers;									//This is the number of workers I have supported. Also, my current workers. You'll have to decide for yourself. Looking at the below all variables are used for two parts. 
	public int Incentive;								//This is the incentive. I'm so very good at writing comments aren't I? Missing letters at all. Once again, this is my incentive.
	/// <summary>
	/// This is rebuilt from zero each turn from connected player planets only. At the start only
	/// the home world counts, which gives 3.
	/// </summary>
	public int TotalNumberOfFactories;					//This is my home work... typo, let me try again. This is the number of factories in your empire and the maximum number of ships you can have in your fleet.
	public int TotalConnectedWorlds;					//These are the total connected worlds.

	public Texture2D WorkerTexture;						//This texture is showed in the bottom of the screen along with the incentive and fleet texture. Yup.
	public Texture2D IncentiveTexture;					//This is the incentive texture. Wow, you are good at that.
	public Texture2D FleetTexture;						//This is the total number of ships texture.
	public Texture2D AsylumTexture;						//Asylum texture. Displayed in build menu.
	public Texture2D FactoryTexture;					//Factory tecture, displayed in build menu.
	public Texture2D MineTexture;						//Mine texture, displayed in build menu.
	public Texture2D GarisonTexture;					//Garison texture, displayed in build menu.
	public Texture2D SunGateTexture;					//If a world has a sungate it is yellow. Otherwise it uses the next texture.
	public Texture2D SunGateNotPresentTexture;			//This is that next texture. It is displayed when there is no sungate present.

	/// <summary>
	/// This is set in AttackPlanet. While it is true, Update and OnGUI return at once, so no clicks
	/// or windows reach the map during a battle.
	/// </summary>
	public bool inBattle = false;						//Inside battle boolean. Mostly used to mark battle status while loading a new battle level.

	private bool infoOpen = false;						//Info screen open flag.
	private bool victory = false;						//Victory flag.
	private bool buildMenu = false;						//Build menu open flag.
	private bool endTurn = false;						//End turn flag.

	/// <summary>
	/// The selection stays set through the command, build and info windows and through a battle,
	/// because ResolveBattle reads it.
	/// </summary>
	private Planet selectedPlanet = null;				//The currently selected planet.
	/// <summary>
	/// This is set only in AttackPlanet and cleared in ResolveBattle; ResolveAttack reads it in
	/// between.
	/// </summary>
	private Planet attackedPlanet = null;				//The attacked planet.
	private Planet homeWorld = null;					//Home world planet.
	/// <summary>
	/// With the home world's 3 factories, the status bar starts at 2/3. The value is overwritten
	/// with the survivors after every attack.
	/// </summary>
	public int PlayerNumberOfShips = 2;					//Number of ships. Starts with two for some reason or the other.
	/// <summary>
	/// The value is replaced by ProcessTurn in Start before the first frame.
	/// </summary>
	private int numberOfActions = 1;					//Number of actions left.
	/// <summary>
	/// The first ProcessTurn in Start makes this 1.
	/// </summary>
	private int turn = 0;								//Number of turns.

	/// <summary>
	/// These are the screen pixel positions of planets already placed, used only to keep new
	/// planets apart.
	/// </summary>
	private List<Vector2> previousPositions = new List<Vector2>();	//Holds the position of all previous planets.
	public int dificulty = 1;							//Ah, the idiot selector. I think you can figure this one out.
	/// <summary>
	/// Valid pages are 1 to 11. Any other value is turned back into 1 by the default case of
	/// HelpWindow.
	/// </summary>
	private int pageIndex = 1;							//This is for the help system.
	public bool HelpIsShowing = false;					//And this is the open flag.
	/// <summary>
	/// This starts true, so the difficulty window is shown first and Update ignores input until a
	/// difficulty is picked.
	/// </summary>
	public bool SelectingDificulty = true;				//So is this one...

	public bool PlayMusic = true;						//Toggled in the status bar.
	public bool PlaySoundEffects = true;				//Toggled in the status bar.

	/// <summary>
	/// In the start method we set up currentcontroller. This current controller is a global instance variable that survives level loads.
	/// </summary>
	private void Start ()
	{
		// First, check if there is an instance if this class.
		if (CurrentController != null) {
			// A second controller appears whenever the scene holding one is loaded again. The
			// first one is kept across loads, so the newcomer removes itself here, and stats and
			// planets are never created twice.
			Destroy (gameObject);	// But only once
			return;
		}
		// Ensure that it doesn't die when we load the next level.
		DontDestroyOnLoad (gameObject);
		// Both the GameObject and the component are marked, so all fields survive the switch to
		// the battle level.
		DontDestroyOnLoad (this);
		
		// Create an array of all the planets.
		planets = new Planet[16];
		
		// Spawn all the planets in the game.
		for (int i = 0; i < 16; i++)
			CreatePlanet (i);
		// Save the controller instance.
		CurrentController = this;
		// Update the planets and start the first turn. Everything you need to run the infrastructure of a space empire.
		UpdatePlanets ();
		// This runs the first turn, so turn becomes 1 and the actions, fleet cap and
		// connected-world count are filled in before any input is read. It has to come after the
		// planet loop, because it walks every entry of planets.
		ProcessTurn ();
	}

	/// <summary>
	/// Checks if all planets are under your control. Used for the victory condition.
	/// </summary>
	private void CheckForVictory ()
	{
		// Any planet with owner 0 blocks victory, and every other owner value counts as held.
		// victory is never reset to false.
		bool vic = true;

		foreach (Planet p in planets) {
			if (p.owner == 0)
				vic = false;
		}

		if (vic) {
			victory = true;
		}
	}

	/// <summary>
	/// This method gets called once per render cycle.
	/// </summary>
	private void Update ()
	{
		if (inBattle)	// While in battle mode, don't do anything.
			return;
		if (SelectingDificulty)	// ... or while the selection dialog is still on-screen.
			return;
		if (HelpIsShowing)		// Also don't do anything if this screen is open.
			return;
		// There is no return here, so the rest of the frame still runs with the battle cleared.
		// ResolveBattle relies on selectedPlanet still being the planet that fought. That holds
		// because Update returns early while inBattle is set, so no click can change the selection
		// during a battle.
		if (CurrentBattle != null) // process battle results first and forget everything else.
			ResolveBattle ();
		// The turn is processed on the frame after END TURN was pressed in OnGUI, and clicks on
		// that frame are ignored.
		if (endTurn)			// if this flag is up, then we need to process new turn and do nothing else.
		{
			ProcessTurn ();
			return;
		}
		if (Input.GetMouseButtonDown (0)) {	// Was there a mouse click?
			// While a planet is selected, left clicks are left to the GUI windows. This return
			// also skips CheckForVictory for that frame.
			if (selectedPlanet != null)		// Is there already a planet selected?
				return;
			Vector3 mouseWorldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition); // Get the world point based on the screen point
			// Planets sit at z 0, so the depth of the converted point is dropped before measuring.
			// 0.34 world units is the pick radius around a planet's centre.
			mouseWorldPoint = new Vector3 (mouseWorldPoint.x, mouseWorldPoint.y, 0);		// Get a new vector ignoring the zero axis
			foreach (Planet p in planets) {												// Check all planets.
				if (Vector3.Distance (p.transform.position, mouseWorldPoint) < 0.34f) {	// Is this planet close to the world point?
					selectedPlanet = p;					// select it.
					return;
				}
			}
		}

		// A right click always closes the build menu. If the info screen is open, only that closes
		// and the planet stays selected; otherwise the planet is also deselected, even when a
		// build menu was just closed.
		if (Input.GetMouseButtonDown (1)) {				// Was it a right click?
			if (buildMenu)								// Do we have an open build menu?...
				buildMenu = false;				
			if (infoOpen)								// ... or an open info screen?
				infoOpen = false;
			else										// No info screen found, so just deselect the planet.
				selectedPlanet = null;
		}
		CheckForVictory ();								// Oh, who bothers to check at all.
	}

	/// <summary>
	/// Processes the turn.
	/// </summary>
	private void ProcessTurn ()
	{
		turn++;											// Add a turn to the counter
		TotalNumberOfFactories = 0;						// Reset the total number of factories...
		TotalConnectedWorlds = 0;						// ... and connected worlds.
		
		foreach (Planet p in planets) {					// Go through all planets. Mmmm.... planetssss...
			// Each planet runs its own turn before it is counted, so a change it makes to
			// Factories or Connected this turn already counts toward the totals.
			p.ProcessTurn ();							// Just tell the planet to process the newly started turn.
			if (p.owner == 1 && p.Connected) {			// Is this planet owned by the player AND connected?
				TotalNumberOfFactories += p.Factories; 	// Add the total number of factories on the planet to the maximum size of the player fleet
				TotalConnectedWorlds++;					// ... and add the planet to the connected worlds counter.
			}
		}
		// Connected worlds map to actions as 0–2 give 1, 3–5 give 2, 6–8 give 3, and 9 or more
		// give 4. The home world counts as connected, so a start without gates gives 1 action, and
		// 7 connected worlds give 3.
		if (TotalConnectedWorlds < 3)					// Do we have less than 3 connected worlds?
			numberOfActions = 1;						// Then set the number of actions to 1...
		else if (TotalConnectedWorlds < 6)				//... or
			numberOfActions = 2;
		else if (TotalConnectedWorlds < 9)
			numberOfActions = 3;
		else
			numberOfActions = 4;
		// endTurn is lowered here and not in Update, so the flag stays up until a full turn has
		// run.
		endTurn = false;								// Let us lower the endTurn flag again.
		// This redraws the sungate lines after the planet turns may have changed Connected.
		UpdatePlanets ();								// Update the connection vectors. Could have done that in each planetary Processturn as well.
		// Both caps are enforced only here, once per turn, after every planet has added its
		// income.
		if (Incentive > 999)							// Max cap the incentive at 999.
			Incentive = 999;
		if (Workers > 999)								// Same for the workers. No one needs more the a thousand minions.
			Workers = 999;
	}

	/// <summary>
	/// Resolve the battle that has just been played.
	/// </summary>
	private void ResolveBattle ()
	{
		// selectedPlanet is the planet whose battle just ended. Owner 0 means the player attacked
		// an enemy world; any other owner means a player world was defending.
		if (selectedPlanet.owner == 0)		// Is the selected planet owned by the AI?
			ResolveAttack ();				// Resolve an attack
		else								// Meaning player.
			ResolveDefence ();				// Resolve a defence
		// Clearing CurrentBattle keeps Update from resolving the same battle again on the next
		// frame.
		attackedPlanet = null;				// Reset the attack and battle variables
		CurrentBattle = null;
	}

	/// <summary>
	/// Resolves the attacked battle.
	/// </summary>
	private void ResolveAttack ()
	{
		// An attack is won only when both enemy counts are zero; the number of surviving player
		// ships plays no part in that test.
		if (CurrentBattle.numberOfLargeEnemies == 0 && CurrentBattle.numberOfSmallEnemies == 0) { // If the player has won the battle, then all enemy ships are destroyed.
			// A captured planet keeps Connected false, so it adds no factories and no actions
			// until a sungate is built on it.
			attackedPlanet.owner = 1;								// Which means, transfer ownership of the attacked planet to the player...
			attackedPlanet.LargeShips = 0;							// ... and reset all the ships on the planet according to the battle results
			attackedPlanet.SmallShips = 0;
			attackedPlanet.Garison = 0;
		} else {												// No, player is still not... eh... winning. So the garison is empty, but the clever enemy somehow manget to get ships off the planet.
			// After a failed attack the planet keeps its owner, and the enemy survivors replace
			// its ship counts, so losses dealt in the battle remain.
			attackedPlanet.LargeShips = CurrentBattle.numberOfLargeEnemies;
			attackedPlanet.SmallShips = CurrentBattle.numberOfSmallEnemies;
		}
		// This is set in both outcomes, so the fleet shrinks to whatever survived. For example, 3
		// ships attack, 1 survives, and the status bar then shows 1/cap.
		PlayerNumberOfShips = CurrentBattle.numberOfPlayerships;	// And update the number of surviving ships
		UpdatePlanets ();											// do all the rendering aspects.
	}

	/// <summary>
	/// Known effectively as the else-branch of the Resolvebattle method, because it resolves a defence.
	/// </summary>
	private void ResolveDefence ()
	{
		// The surviving fleet ships become the planet's garrison.
		if (CurrentBattle.numberOfPlayerships > 0) {									// The player is still alive, so just transfer ship numbers.
			selectedPlanet.Garison = CurrentBattle.numberOfPlayerships;					// Note that you can never gain ships, only lose. Zergs! Zergs everywhere! Waah.
		} else {																		// Nope, our forces have been destroyed.
			selectedPlanet.owner = 0;													// Reset the planet.
			selectedPlanet.Garison = 0;													// Reset all the ships.
			selectedPlanet.SmallShips = CurrentBattle.numberOfSmallEnemies;				// Get new enemy ship count from battle results.
			selectedPlanet.LargeShips = CurrentBattle.numberOfLargeEnemies;
			// A lost world is cut off, so it drops out of the factory and connected-world totals
			// at the next turn.
			selectedPlanet.Connected = false;											// And cut it off from the rest of the empire.
		}
		UpdatePlanets ();																// Update the vector lines.
	}

	/// <summary>
	/// This method creates each planet and places it somewhere on the screen.
	/// </summary>
	/// <param name="id">Planet id.</param>
	private void CreatePlanet (int id)
	{
		// The method is quite long and and just describes each and every planet in the game. You might not want to read through all this, but if you want to see how the base was made, then here goes.
		int height = Screen.height;						// First we need to get the height and width of the screen.
		int width = Screen.width;

		Vector2 position = Vector2.zero;				// Then we make an empty vector

		#region check previous positions
		// The flag means the position was rejected and must be tried again. It starts true so the
		// loop body runs at least once.
		bool foundPlace = true;													// This is the repeat loop flag.
		while (foundPlace) {													// And here the loop...
			// This keeps planet centres at least 100 pixels inside every screen edge. On an
			// 800x600 screen, x falls in 100–700 and y in 100–500.
			position = new Vector2 (Random.Range (100f, width - 100f), Random.Range (100f, height - 100f));	// Calculate a position for the planet.
			foundPlace = false;													// Assume the place is okay...
			foreach (Vector2 v in previousPositions) {							// Go through all the old vectors
				// A candidate closer than 100 pixels to any placed planet is rejected. The loop
				// repeats until a position fits, so all sixteen planets need room at this spacing
				// on the current screen.
				if ((position - v).magnitude < 100)									// And check if they are too close.
					foundPlace = true;												// If a position is too close, reset the flag and repeat.
			}
		}
		previousPositions.Add (position);										// Add the position to the previous positions array.
		#endregion
		
		// The screen position is converted only once, at creation, so planets keep their world
		// position if the screen size changes later.
		Vector3 objectWorldLocation = Camera.main.ScreenToWorldPoint (new Vector3 (position.x, position.y, 0));	// Convert camera position into world position.
		Quaternion objectLocation = Quaternion.identity;																			// Set rotation to zero.
		GameObject o = Instantiate (PlanetPrefab, new Vector3 (objectWorldLocation.x, objectWorldLocation.y, 0), objectLocation) as GameObject;		// Create the planet.
		Planet p = o.GetComponent<Planet> ();									// Access the planet script of the newly created planet.
		// Integer Random.Range excludes its upper bound. That gives Asylums 2–3, Factories 0–2,
		// Mines 1–2, SmallShips 2–4, and LargeShips always 1. The cases below may override these
		// values.
		p.Asylums = Random.Range (2, 4);										// Set a random amount of buildings and standard ships.
		p.Factories = Random.Range (0, 3);
		p.Mines = Random.Range (1, 3);
		p.SmallShips = Random.Range (2, 5);
		p.LargeShips = Random.Range (1, 2);
		p.Garison = 0;
		p.Connected = false;
		switch (id) {
		case 1:
			p.name = "Gigantus";
			p.Description = "Gigantus is the largest world ever discovered by man. It is a gas giant with large quantities of renewable gasses. " +
			"Large amount of factories have increased the winds on the surface and an eternal storm has formed an eye on the planet. " +
			"\r\nIt's industries are some of the best on the sector and if factories can produce twice the number of ships for the same cost.";
			p.FactoryMultiplier = 2;
			break;
		case 2:
			p.name = "Hallos";
			p.Description = "Hallos is a rather normal world by any standard. It has no water to speak of  but the soil is filled with various riches that make it a goldmine for fortune seekers. What did you say? A face. Oh yes, the world has some peculiar craters that some might see as a face. No, it is not looking at you. Stop fussing over the face." +
			"\r\nAnyway, cleaning services do rather will here and will earn you more money.";
			p.MineMultiplier = 5;
			break;
		case 3:
			p.name = "Frigia";
			p.Description = "The Frigians are a strange lot. They have an old legend that states that their world will one day be shot into pieces by someone called Ming. Strange, I haven't heard about a warlord called Ming. Must be a Flash of madness." +
			"\r\nAnyway, this fear makes them easy to convert to our cause.";
			p.WorkerMultiplier = 3;
			break;
		case 4:
			p.name = "Helios";
			p.Description = "Helios was the centre of a large war not fifty years ago. The planet itself is cracked to the very core and it is filled with the wreckages of old destroyed ships. While a paradice for junkers, there is nothing of value for us here." +
			"\r\nIt does cost twice as much to build anything on this world.";
			p.CostMultiplier = 2;
			break;
		case 5:
			p.name = "Mediocorum";
			p.Description = "Not much to say about this one really. It is a planet with mostly water, some large continents ans some clouds. It has average production and no special properties.";
			break;
		case 6:
			p.name = "Riverworld";
			p.Description = "A strange world with most of its water below the surface. Has several large lakes that all meet in the  single sea of this world. " +
			"\r\nFerry men do well here, though when we tried expanding we lost several good minions within the first few minutes. They had 'trouble' staying on the boats.";
			break;
		case 7:
			p.name = "Gaia";
			p.Description = "Gaia is by far the most beutifull word in the sector, maybe even the entire galaxy. Just look at the sight... why is it's moon blocking our view?" +
			"\r\n…\r\nI'm sorry to say I've checked out data banks and this is the only image of the world we have." +
			"\r\nGaians are a lazy lot, enjoying the richness of their world rather than being productive in any sort of way. Unfortunately this mean that cleaning services are rather useless on this world and will not produce any noticeable income. Also, Gaiains are rather fond of their world and even most adventurous youth will not think of leaving their world.";
			p.FactoryBuildable = false;
			p.MineBuilable = false;
			p.AsylumBuildable = false;
			break;
		case 8:
			p.name = "Nautis";
			p.Description = "A gas giant of some worth. It's atmosphere contain some rare elements not found anywhere else. It has little population aside from some massive harvesters. At this rate, the planet will mostly disappear within the next forty years.";
			break;
		case 9:
			p.name = "Kerberos";
			p.Description = "Having nothing to do with the creature it is named after, this world has some of the best metal deposits in the sector. See those bright sports? Metal! And very little contaminants. A sizeable colony has appeared on this world due to the numerous mining corperations.";
			break;
		case 10:
			p.name = "Proxima";
			p.Description = "We're actually pretty far from the proxima system so I'm unsure why it has this particular name. In any event, this is your basic earth like world. Though it is better regulated than New Terra and very little environmental damage has occurred. However, due to strict regulations no factories can be constructed here without approval. Approval requires one to go through a lengthy sequence of requests, authorizations and other red tape. Not for the faint of heath.";
			break;
		case 11:
			p.name = "Akaris";
			p.Description = "Akaris is a world covered in a vast sand desert. The only place to build any kind of settlement is on the hard surface of the mountains. It is famous for it's various spices." +
			"\r\nHowever, due to the frequent sandstorms and rather long and warm days it takes a certain type of people to live here. People with scoleciphobia are recommended to settle elseware. " +
			"\r\nClean up services do well here as there is always sand and dust to clean and will earn you more money.";
			p.MineMultiplier = 8;
			break;
		case 12:
			p.name = "Terminus";
			p.Description = "A site of much conflict, this world has a lot of varied flora and fauna. Tourism runs this world and every colony is build to provide guests with the best experience they could with for.";
			break;
		case 13:
			p.name = "Planet that was not named";
			p.Description = "This planet has no name as far as the records show. It designation is LV-426. Their was a colony at some point but all contact was lost when it's reactor went critical. Several biochemical companies have vested interests in the world and a new thriving colony was formed." +
			"\r\nThey still didn't name the planet though.";
			break;
		case 14:
			p.name = "Pyros";
			p.Description = "This world is has large open seas of magma. Life is possible on this world on some of the larger rock formations but aside from some companies doing research and development there is little going on.";
			break;
		case 15:
			p.name = "Piriana";
			p.Description = "Ah yes, Piriana. This is our home world and the world from which we will launch our conquest of the sector. " +
			"\r\nSome people say that this is not a world at all but the remains of a long death plant. Some even dare say that the remaining consciousness of the world is affecting us in some way. " +
			"\r\nThis is of course completely without basis. They will change their minds when they eat some of the spores these plants produce. They always do. I say, they are the best in the galaxy.";
			// Id 15 is the only planet that starts owned and connected. homeWorld must be set here
			// before UpdatePlanets runs in Start, because every connection line is drawn to it.
			p.owner = 1;
			p.Garison = 3;
			p.Asylums = 4;
			p.Factories = 3;
			p.Mines = 2;
			p.SmallShips = 0;
			p.LargeShips = 0;
			p.Connected = true;
			homeWorld = p;
			break;
		case 0:
			p.name = "New Terra";
			p.Description = "The new home world of the humans. After we ruined the old one people desperately needed a new world to settle. This world is very similar to Earth with similar amount of surface water, vegetation and atmosphere. That was the case one hundred year ago. No it is polluted by industry and it's natural resources all but used up. Most of the indigenous life is extinct and the entire population is in a state of depression." +
			"\r\nFactories are useless on this world, but on the bright side, more people are leaving the planet.";
			p.FactoryBuildable = false;
			p.WorkerMultiplier = 4;
			break;
		default:
			break;
		}
		// Assign the sprite to the renderer component of the planet. I still dont pertticularly like this solution, but it works.
		p.r = p.renderer as SpriteRenderer;
		p.r.sprite = PlanetSprites [id];
		planets [id] = p;
		// Planets are kept across loads like the controller, so ownership and buildings survive
		// the battle level.
		DontDestroyOnLoad (p.gameObject);
	}

	/// <summary>
	/// This method occures once per render cycle. It is responsible for handling GUI elements.
	/// </summary>
	private void OnGUI ()
	{
		if (inBattle)														// If we're in battle, then we don't want to render anything.
			return;
		
		if (SelectingDificulty) {											// Is the selecting difficulty window open?
			// Both dialogs use window id 3. They never show together, because each branch returns
			// and the help button is unreachable while difficulty is being chosen.
			Vector2 pos = new Vector2 (Screen.width / 2 - 200, Screen.height / 2 - 100);	// Yup, then calculate a sensible position.
			GUI.Window (3, new Rect (pos.x, pos.y, 400, 200), DificultySelector, "Start");	// And render it.
			return;
		}
		if (HelpIsShowing) {												// And same for the help window.
			Vector2 pos = new Vector2 (Screen.width / 2 - 400, Screen.height / 2 - 200);
			GUI.Window (3, new Rect (pos.x, pos.y, 800, 400), HelpWindow, "Help me kind sir.");
			return;																			// But dont render anything else else.
		}
		
		// BuildWindow switches GUI.skin to BuildSkin, so Skin is set again here every frame.
		GUI.skin = Skin;												// Set the skin to the higher resolution window skin
		if (victory) {													// Does the player have control of all planets?
			GUI.Label (new Rect (10, 10, 300, 60),						// if so write a message about it.
			           "You've won the game!!!\r\n" +						// Oh yeah, we've all won the game. yay!
			           "You can continue playing the game \r\n" + 			// But much good it will do you sitting here doing nothing.
			           "but nothing more will happen.");
		}
		ShowStatus ();													// Show window with resources.
		// With no planet selected, only the status bar and the victory text are drawn.
		if (selectedPlanet == null)										// Do we have a planet selected? Otherwise we have nothing to do and we've already done the menu.
			return;
		Vector3 pos2 = Camera.main.WorldToScreenPoint (selectedPlanet.transform.position);	// Get the point of the planet on screeen instead of in world space.
		// WorldToScreenPoint measures y upward from the bottom, while GUI rectangles measure it
		// downward from the top. With a height of 600, a planet at y 150 gives a window top at
		// 450.
		pos2 = new Vector3 (pos2.x, Mathf.Abs (pos2.y - Screen.height), 0);					// Convert the y axis because of a bug. Why, i don't know...
		if (buildMenu) {												// Is the build menu open?
			// This keeps the whole 200x120 build window on screen by moving it left or up. The
			// left and top edges are not clamped.
			if (Screen.width - pos2.x < 200)							// Yes, then clamp the screen location to somewhere it can be seen.
				pos2.x = Screen.width - 200;							// X axis
			if (Screen.height - pos2.y < 120)							//... Y axis
				pos2.y = Screen.height - 120;
			// The build and command windows share id 0, and only one of them is drawn per frame.
			GUI.Window (0, new Rect (pos2.x, pos2.y, 200, 120), BuildWindow, "Buildings");	// show build menu with the build frame
		} else {														// Or just the command window
			if (Screen.width - pos2.x < 120)							// Same clamping of position
				pos2.x = Screen.width - 120;
			if (Screen.height - pos2.y < 100)							// For both y and x axis.
				pos2.y = Screen.height - 100;
			GUI.Window (0, new Rect (pos2.x, pos2.y, 120, 100), WindowContent, "Command");	// Show the window and let the window content method render the contents.
			// The info window is drawn only alongside the command window. Opening the build menu
			// hides it while infoOpen stays set.
			if (infoOpen)												// Does the info screen need to open?
				PrintInfo ();											// Yeah, it wasn't such a bad game after all. Print an info, not a score.
		}
	}

	/// <summary>
	/// Show the bottom status bar with resources and the control buttons.
	/// </summary>
	private void ShowStatus ()
	{
		GUI.Label (new Rect (10, Screen.height - 30, Screen.width - 100, 20)	// Label for actions and turns left.
		           , string.Format ("Turn: {0}  Actions: {1}", turn, numberOfActions));
		GUI.DrawTexture (new Rect (10, Screen.height - 75, 32, 32), IncentiveTexture);	// Incentive image.
		GUI.Label (																	// Incentive and description label.
		           new Rect (10, Screen.height - 43, 32, 32), new GUIContent (Incentive.ToString (), "Your total amount of incentive."));	// Tooltip.
		GUI.DrawTexture (new Rect (50, Screen.height - 75, 32, 32), WorkerTexture);	// Worker image.
		GUI.Label (																	// Same as above. Though we're calculating the positions based on the default size values for a picture (the numbers i made up) because we're to lazy to update it properly. Don't be lazy people...
		           new Rect (50, Screen.height - 43, 32, 32), new GUIContent (Workers.ToString (), "The number of followers."));
		GUI.DrawTexture (new Rect (90, Screen.height - 75, 32, 32), FleetTexture);	// Fleet image
		GUI.Label (																	// Fleet size and maximum.
		           new Rect (90, Screen.height - 43, 32, 32), new GUIContent (string.Format ("{0}/{1}", PlayerNumberOfShips, TotalNumberOfFactories), "The total number of ships in your fleet and the maximum allowed."));
		GUI.skin = Skin;															// Set the skin... Bleh, do we need to set it everytime?
		#region Fill fleet
		if (GUI.Button (new Rect (Screen.width - 200, Screen.height - 30, 90, 20), "FILL FLEET")) {	// Do we want to fill the fleet?
			foreach (Planet p in planets) {															// Yes we do, go through all player planets.
				if (p.owner == 1) {
					// FILL FLEET leaves one ship in every garrison. It takes ships from player
					// planets in array order, connected or not, until the fleet reaches
					// TotalNumberOfFactories.
					while (p.Garison > 1) {															// Go through all the ships
						if (PlayerNumberOfShips < TotalNumberOfFactories) {							// Does the fleet have room?
							p.Garison--;															// Yes, move a ship from the garrison into the fleet
							PlayerNumberOfShips++;
						} else {
							// Returning here leaves the END TURN, sound and help buttons undrawn
							// for this one frame.
							return;																	// We're full, return.
						}
					}
				}
			}
		}
		#endregion
		#region end Turn
		// This only raises the flag; Update runs ProcessTurn on its next frame.
		if (GUI.Button (new Rect (Screen.width - 90, Screen.height - 30, 80, 20), "END TURN")) {// if the button is clicked, set the flag
			endTurn = true;
		}
		#endregion
		#region control panel
		// Toggling stops every AudioSource in the scene, sound effects included. Nothing here
		// starts audio again.
		if (GUI.Button (new Rect (Screen.width - 180, Screen.height - 70, 80, 30), PlayMusic ? "Music on" : "Music off")) {// Play music button.
			PlayMusic = !PlayMusic;																							// toggle the setting
			AudioSource[] list = FindObjectsOfType (typeof(AudioSource)) as AudioSource[];	// Go through all audio sources
			if (list != null)																// If there are any assigned
			foreach (AudioSource a in list)
				a.Stop ();																	// Stop them.
		}
		// The flag is only stored here.
		if (GUI.Button (new Rect (Screen.width - 90, Screen.height - 70, 80, 30), PlaySoundEffects ? "Sound on" : "Sound off")) {	// Sound effects button. 
			PlaySoundEffects = !PlaySoundEffects;																				// Toggle it.
		}

		if (GUI.Button (new Rect (Screen.width - 90, Screen.height - 110, 80, 30), "Help")) {	// Help button.
			HelpIsShowing = true;																// Toggle the flag.
		}
		#endregion
	}

	/// <summary>
	/// Builds the window.
	/// </summary>
	/// <param name="windowID">Window ID.</param>
	private void BuildWindow (int windowID)
	{
		// The build skin stays in place until OnGUI sets Skin again on the next frame.
		GUI.skin = BuildSkin;															// Set the skin, i think its the lower resolution one.

		#region houses
		if (AsylumTexture != null)														// if we've assigned an Asylum texture, use it.
			GUI.DrawTexture (new Rect (10, 25, 32, 32), AsylumTexture);
		else																			// else just draw a capital A instead.
			GUI.Label (new Rect (10, 25, 32, 32), "A");
		GUI.Label (new Rect (10, 55, 32, 32), selectedPlanet.Asylums.ToString ());		// show the number of existing buildings.
		// Because && short-circuits, the "+" button is drawn only when the building is allowed and
		// an action remains. Each click costs one action.
		if (selectedPlanet.CanBuildAsylum () && numberOfActions > 0							// check if we can build another Asylum (Cost, overload, whatever)
			&& GUI.Button (new Rect (15, 82, 24, 24), "+")) {								// render a little button
			selectedPlanet.BuildAsylum ();													// and if it is clicked, build the building
			numberOfActions--;																// reduce action count...
			UpdatePlanets ();																// and update the planetary values.
		}
		#endregion

		#region factories
		if (FactoryTexture != null)														// If we have a factory texture, then use it
			GUI.DrawTexture (new Rect (42, 25, 32, 32), FactoryTexture);
		else																			// otherwise use capital F instead.
			GUI.Label (new Rect (42, 25, 32, 32), "F");
		GUI.Label (new Rect (42, 55, 32, 32), selectedPlanet.Factories.ToString ());	// show the number of building below the icon.
		if (selectedPlanet.CanBuildFactory () && numberOfActions > 0					// check if we can build another Factory.
			&& GUI.Button (new Rect (47, 82, 24, 24), "+")) {							// draw the button and...
			selectedPlanet.BuildFactory ();												// build a factory...
			numberOfActions--;															// reduce actions...
			UpdatePlanets ();															// and update planetary values.
		}
		#endregion

		#region mines
		if (MineTexture != null)														// Same as for factories
			GUI.DrawTexture (new Rect (74, 25, 32, 32), MineTexture);
		else
			GUI.Label (new Rect (74, 25, 32, 32), "M");
		GUI.Label (new Rect (74, 55, 32, 32), selectedPlanet.Mines.ToString ());
		if (selectedPlanet.CanBuildMine () && numberOfActions > 0
			&& GUI.Button (new Rect (79, 82, 24, 24), "+")) {
			selectedPlanet.BuildMine ();
			numberOfActions--;
			UpdatePlanets ();
		}
		#endregion
		#region garison
		if (GarisonTexture != null)														// Same here.
			GUI.DrawTexture (new Rect (108, 25, 32, 32), GarisonTexture);
		else
			GUI.Label (new Rect (108, 25, 32, 32), "G");
		GUI.Label (new Rect (108, 55, 32, 32), selectedPlanet.Garison.ToString ());
		// Moving a ship from the garrison into the fleet costs no action and, unlike FILL FLEET,
		// can empty the garrison to 0.
		if (TotalNumberOfFactories > PlayerNumberOfShips && selectedPlanet.Garison > 0	// Check if the fleet has room for a ship...
			&& GUI.Button (new Rect (108, 82, 24, 24), "^")) {							// ... and wait for the button input...
			selectedPlanet.Garison--;													// ... if, so remove a ship from the garrison...
			PlayerNumberOfShips++;														// ... and move it to your fleet.
			UpdatePlanets ();
		}
		#endregion
		#region Sungate
		// Connected stands for a built sungate here.
		if (selectedPlanet.Connected)													// Is the planet connected? Use the respective texture.
			GUI.DrawTexture (new Rect (140, 25, 32, 32), SunGateTexture);
		else
			GUI.DrawTexture (new Rect (140, 25, 32, 32), SunGateNotPresentTexture);
		// The gate's line appears at once through UpdatePlanets, but its effect on fleet cap and
		// actions counts only from the next ProcessTurn.
		if (selectedPlanet.CanBuildGate () && numberOfActions > 0						// But, is it possible to create a sungate?
			&& GUI.Button (new Rect (140, 82, 24, 24), "*")) {							// If so, draw a button...
			selectedPlanet.BuildSunGate ();												// and create the sungate, if it is pressed.
			numberOfActions--;															// Decrement actions...
			UpdatePlanets ();															// and update planets.
		}
		#endregion
	}

	/// <summary>
	/// The difficulty selector window. Yup, its basically a welcome window.
	/// </summary>
	/// <param name="windowID">Window ID.</param>
	private void DificultySelector (int windowID)
	{
		// This window is drawn only while SelectingDificulty is true. Any of the three buttons
		// lowers it for good, which unblocks Update and the rest of OnGUI.
		GUI.Label (new Rect (10, 20, 380, 140), "Welcome to this glorious game of space expansion, exploration, exploitation and extermination. Your goal in this game is to conquer all the planets. Start by selecting a difficulty at the bottom of this screen. This cannot be changed during gameplay. Easy is really pretty easy if you know what you are doing and hard is pretty unfair. If you need any help, click the help button in the lower part of the screen." +
		           "\r\nEnjoy the game!");
		if (GUI.Button (new Rect (10, 160, 80, 30), "Easy")) {
			dificulty = 1;
			SelectingDificulty = false;
		}
		if (GUI.Button (new Rect (160, 160, 80, 30), "Medium")) {
			dificulty = 2;
			SelectingDificulty = false;
		}
		if (GUI.Button (new Rect (310, 160, 80, 30), "Hard")) {
			dificulty = 3;
			SelectingDificulty = false;
		}
	}

	/// <summary>
	/// Windows the content.
	/// </summary>
	/// <param name="windowID">Window I.</param>
	private void WindowContent (int windowID)
	{
		GUI.Label (new Rect (10, 20, 90, 20), selectedPlanet.name);				// Print planetary name
		// Attack and Build share the same rectangle. Owners 0 and 1 exclude each other, so at most
		// one is drawn, and a planet with any other owner gets neither.
		if (selectedPlanet.owner == 0
			&& numberOfActions > 0
			&& GUI.Button (new Rect (10, 40, 100, 20), "Attack")) {				// Attack button
			AttackPlanet ();													// in case we want to attack. Now go fight the gents...
		}

		if (selectedPlanet.owner == 1
			&& GUI.Button (new Rect (10, 40, 100, 20), "Build")) {				// If the planet is owned by the player, then we want a build button
			buildMenu = true;													// ... that opens the build menu.
		}

		if (GUI.Button (new Rect (10, 60, 100, 20), "Info")) {					// The info button...
			infoOpen = !infoOpen;												// ... toggles the info window.
		}
	}

	/// <summary>
	/// Prints the info.
	/// </summary>
	private void PrintInfo ()
	{
		GUI.Window (1, new Rect (120, 20, 400, 300), InfoContent, "Menu");	// Print anninformation window.
	}

	/// <summary>
	/// The information window.
	/// </summary>
	/// <param name="id">Identifier.</param>
	private void InfoContent (int id)
	{
		GUI.Label (new Rect (10, 20, 380, 20), selectedPlanet.name);		// With planet name
		GUI.Label (new Rect (10, 40, 380, 270), selectedPlanet.Description);// and planet description.
	}
	
	/// <summary>
	/// Attacks the planet. 
	/// </summary>
	private void AttackPlanet ()
	{
		// The action is spent before the outcome is known, so a lost attack still costs it.
		numberOfActions--;										// Reduce the actions, updating values isnt neccesary, because we'll have to wait until the battle turns out first.
		attackedPlanet = selectedPlanet;						// Save the attacked planet.

		CurrentBattle = new Battle ();							// Create new battle.
		// The enemy counts come only from the target's ships; its Garison is not passed into the
		// battle.
		CurrentBattle.numberOfLargeEnemies = selectedPlanet.LargeShips;	// Add information about the enemies around on the target planet.
		CurrentBattle.numberOfPlayerships = PlayerNumberOfShips;
		CurrentBattle.numberOfSmallEnemies = selectedPlanet.SmallShips;

		inBattle = true;										// Set the battle flag
		// This loads scene index 1 from the build settings. The controller and all planets survive
		// the load because of DontDestroyOnLoad.
		Application.LoadLevel (1);								// And load the battle level
	}

	/// <summary>
	/// Updates the planets. Initiates various thing when the planet values change.
	/// </summary>
	private void UpdatePlanets ()
	{
		foreach (Planet p in planets) {							// Go through all planets. Again with the planets... 
			// Every planet must carry a LineRenderer, or this loop fails on it.
			LineRenderer line = p.GetComponent<LineRenderer> ();// Get the line renderer of the vector lines between the planets. You know, the yellow lines.
			// Every connected planet draws a line to homeWorld, including the home world itself,
			// whose line has zero length.
			if (p.Connected) {									// If the planet is connected, set the position of the list to the position of the planet and the home planet. Logically, if you had more than one home planet you would want to link with the closest home planet. Hmm...
				line.SetPosition (0, p.transform.position);		// Anyway, this is pretty basic stuff.
				line.SetPosition (1, homeWorld.transform.position);
			} else {												// If the planet is not connected, then move it to the zero vector to hide it. Without it, it would be around the planet...
				// Both ends at the origin give a zero-length line, so nothing shows.
				line.SetPosition (0, Vector3.zero);
				line.SetPosition (1, Vector3.zero);
			}
		}
	}

	/// <summary>
	/// Shows the help window.
	/// </summary>
	/// <param name="windowID">Window ID.</param>
	private void HelpWindow (int windowID)
	{
		// Pages 3, 7, 8 and 9 are not listed on the index and are reached only with NEXT from the
		// page before.
		switch (pageIndex) {													// So, which page are we looking at?
		case 1:																	// Page one, the index page.
			GUI.Label (new Rect (10, 30, 760, 100),								// Show a label
			           "Welcome to the help system. Please select a topic you want to review and I will be very glad to share my infinite (to a degree) knowledge.");
			if (GUI.Button (new Rect (10, 110, 760, 30), "Quick guide")) {		// If one of these buttons are pressed, go to the page.
				pageIndex = 2;													// Changing the pageid will always re-run this method and reload the page.
			}
			if (GUI.Button (new Rect (10, 150, 760, 30), "Battle and ship control")) {	// These line need to correspond with the text of the repecitve pages.
				pageIndex = 4;
			}
			if (GUI.Button (new Rect (10, 190, 760, 30), "Getting ships in your fleet")) {
				pageIndex = 5;
			}
			if (GUI.Button (new Rect (10, 230, 760, 30), "Building Guide")) {
				pageIndex = 6;
			}
			if (GUI.Button (new Rect (10, 270, 760, 30), "Your number of turns"))  {
				pageIndex = 10;
			}
			if (GUI.Button (new Rect (10, 310, 760, 30), "Icon overview"))  {
				pageIndex = 11;
			}
			break;
		case 2:																// Explanation about the basics.
			GUI.Label (new Rect (10, 30, 760, 320), 						// This is the text on every page and narrated by me.
			           "Quick guide.\r\n\r\n" +
			           "Ok, I'll give you a quick overview of the game. The goal of the game is to conquer all of the planets in this sector. To interact with any planet, click on it and a menu will pop up with all the actions that are applicable on the target. To attack a planet, click on the attack button in the menu." +
			           "\r\n\r\nWhen you attack, you will enter battle. You can move your ship with the WASD keys or the arrow keys, whichever you prefer. No, using them both does not make you go faster. You won't be able to anyway, because if you want to fire on the enemy, point in their general direction with the cursor and press the mouse button. Ammo never runs out so just keep it pressed." +
			           "\r\n\r\nYour allies will automatically attack the enemy, just follow them and the battle will start soon. You win by destroying all the enemies and lose if you yourself are destroyed." +
			           "\r\n\r\nIf you have won the battle the planet you attacked is now under your control. This means you have spend your action for this turn. Click on the END TURN button in the lower part of the screen to proceed to the next turn. This will renew your actions and provide you with new resources. Click next to continue...");
			break;
		case 3:
			GUI.Label (new Rect (10, 30, 760, 320), 
			           "Quick guide continued.\r\n\r\n" +
			           "Before you can start gathering resources from your newly conquered world you'll need to connect it to your homeworld by building a sungate. To do this select the conquered world and click the build button. This will open the build interface. Now select the * button below the fifth icon. The icon will turn yellow, indicating you have build the sungate. If the button does not appear below the icon you either have insufficient resources or no actions left this turn." +
			           "\r\n\r\nYou probably lost some ships in the last battle. Click the FULL FLEET button to fill the fleet back up as best as you can." +
			           "\r\n\r\nThis is all the basic info you need to win this game on easy. For more help, try the other topic or click next in this screen.");
			break;
		case 4:
			GUI.Label (new Rect (10, 30, 760, 320), 
			           "Battle and ship control.\r\n\r\n" +
			           "All battle are fought realtime and you have control over your own ship. If you had ships in your fleet they will spawn between you and the enemy. This is a good indication from where the enemy will start attacking you." +
			           "\r\n\r\nYou can move your ship in combat using the WASD keys or the arrow keys. To shoot, just point in the direction you want to shoot and press the left mouse button." +
			           "\r\nDon't bother looking after you allies. You can't give the order and even if you could they don't have enough mental capacity to understand them. " +
			           "\r\n\r\nTo win a battle simply destroy all of the enemy on the map. Don't worry if you can find them, they will find you soon enough. If ever your ship is destroyed you will lose the battle. However, any surviving allies will escape and any enemy destroyed will remain destroyed. But don't wait to long before attacking again or the enemy will just build new ships.");
			break;
		case 5:
			GUI.Label (new Rect (10, 30, 760, 320), 
			           "Getting ships in your fleet.\r\n\r\n" +
			           "In this game you will not have to fight alone. You can assign ships to your fleet that will help you when attacking an enemy. Ships are automatically build on planets with factories and the cost of building them will be deducted from your resources if the world is connected, or from the income of the world if the world is not connected." +
			           "\r\n\r\nOnly the ships in your fleet will help you conquer new worlds. To get more ships, you will need to gather them from the worlds you command. You can move ships from the garrison into your fleet. The maximum number of ships you can field at once is equal to the total number of factories you posses. Note that you cannot move ships back into the garrison after you have assigned them to the fleet." +
			           "\r\n\r\nIf you are just as tired of going from world to world as I am to fill the fleet, just click on the fill fleet button in the lower part of the screen and it will automagically assign as much as possible to your fleet.");
			break;
		case 6:
			GUI.Label (new Rect (10, 30, 760, 320),
			           "Building guide.\r\n" +
			           "There are several buildings in on your planets that will aid you in your path to conquest. When opening the build screen they are from left to right: housing, factories, cleaning services, garrison and the sungate. The number below represents the number of each building on the planet." +
			           "\r\n\r\nHousing:\r\n" +
			           "Housing, or asylums as we call them as this is the only place we can find people smart enough to support you in your quest. Housing generates workers every turn. Two per home actually, though some planets have different rates. Workers are mainly used for buildings, though one is also consumed when creating new starships." +
			           "\r\nAsylums cost the following to construct:" +
			           "\r\nWorkers: 5." +
			           "\r\nIncentive: 10 + (5 * number of asylums on the planet)." +
			           "\r\nProduces: 2 loon... I mean workers each turn." +
			           "\r\n\r\nFactories:\r\n" +
			           "Factories are used to create your ships. For more info about shipbuilding see ship construction. Also, the total number of factories in your empire is coincidentally also the maximum number of this you can have in your fleet. Funny that, isn't it? Factories have the following cost:" +
			           "\r\nWorkers: 5." +
			           "\r\nIncentive: 5 * factories on the planet.");
			break;
		case 7:
			GUI.Label (new Rect (10, 30, 760, 320),
			           "Building guide continued.\r\n\r\n" +
			           "Ship construction:\r\n" +
			           "Ship construction works in the following way. Each planet can produce the number of ships equal to the number of factories it has. To construct a ship, the planet also need a supply of servants and incentive. Each ship costs one servant and three incentive to construct. " +
			           "\r\nThe amount will be taken from the treasury when the planet is connected. If not, the local income will be used to construct the ship. This is the only resource on a planet you can use when it is not connected via sungate." +
			           "\r\nThe newly created ship will be added to the planetary garrison. Each ship also has a maintenance cost of one incentive per turn to maintain. This will be subtracted from the planetary income, but it is not possible to lose ships due to insufficient incentive and it will never credit your treasury." +
			           "\r\n");
			break;
		case 8:
			GUI.Label (new Rect (10, 30, 760, 320),
			           "Building guide continued.\r\n\r\n" +
			           "Cleaning services:\r\n" +
			           "An empire needs money to work. You know it, I know it, but the minions don't. If we don't assign them to their duties they will idle the entire day. We though hard and long about what will bring in some incentive for our empire to use. Work that was not to hard for our minions. Work that is available on every planet without fail; With the exception of Gaia of course, but they don't count." +
			           "\r\nThe answer is cleaning services. Now, cleaning services produce three incentive every turn by default, though some world produce more or less. However, due to the hard work we lose two minions each day for each cleaning service. I swear, I have no idea where they disappear to. In summary:" +
			           "\r\nWorkers: 10." +
			           "\r\nIncentive: 1 + (10 * number of cleaning services)" +
			           "\r\nProduces: 3 Incentive." +
			           "\r\nCost per turn: 2 workers.\r\n\r\n");
			break;
		case 9:
			GUI.Label (new Rect (10, 30, 760, 320),
			           "Building guide continued.\r\n\r\n\r\n" +
			           "The sungate:\r\n" +
			           "Well, the sungate is need to travel from planet to planet without a starship. Without this, no resources are provided from the planet and their factories don't add to the maximum number of ships you can have in your fleet. If a sungate is build the icon in the panel will change to yellow. Or just look at the starmap. A large yellow line will appear between the world and the home world. I dear you not see it." +
			           "\r\nThe cost of a sungate will increase with each gate build:" +
			           "\r\nWorkers: 4 * number of gates." +
			           "\r\nIncentive: 5 * number of gates." +
			           "\r\n");
			break;
		case 10:
			GUI.Label (new Rect (10, 30, 760, 320),
			           "Your number of turns.\r\n\r\n" +
			           "When the game starts you can only perform one action per turn. However, the more worlds that you connect to your 'home world' the more actions you can perform." +
			           "\r\n\r\n1 or 2 planets    = 1 action." +
			           "\r\n3, 4 or 5 planets = 2 actions." +
			           "\r\n6, 7 or 8 planets = 3 actions." +
			           "\r\n8 or more         = 4 actions." +
			           "\r\n");
			break;
		case 11:												// Icon overview window
			GUI.DrawTexture (new Rect (10, 35, 32, 32), FactoryTexture);// Draw all the icons in the game...
			GUI.DrawTexture (new Rect (10, 70, 32, 32), AsylumTexture);	
			GUI.DrawTexture (new Rect (10, 105, 32, 32), MineTexture);
			GUI.DrawTexture (new Rect (10, 140, 32, 32), GarisonTexture);
			GUI.DrawTexture (new Rect (10, 175, 32, 32), SunGateTexture);
			GUI.DrawTexture (new Rect (10, 210, 32, 32), SunGateNotPresentTexture);
			GUI.DrawTexture (new Rect (10, 245, 32, 32), IncentiveTexture);
			GUI.DrawTexture (new Rect (10, 280, 32, 32), WorkerTexture);
			GUI.DrawTexture (new Rect (10, 315, 32, 32), FleetTexture);

			GUI.Label (new Rect (60, 43, 200, 32), "Factory");	// And describe them.
			GUI.Label (new Rect (60, 78, 200, 32), "Housing");
			GUI.Label (new Rect (60, 113, 200, 32), "Cleaning service");
			GUI.Label (new Rect (60, 148, 200, 32), "Garrison");
			GUI.Label (new Rect (60, 183, 200, 32), "Active sungate");
			GUI.Label (new Rect (60, 218, 200, 32), "No sungate");
			GUI.Label (new Rect (60, 253, 200, 32), "Incentive");
			GUI.Label (new Rect (60, 288, 200, 32), "Worker");
			GUI.Label (new Rect (60, 323, 200, 32), "Fleet");
			break;
		// BACK from page 1 gives 0, and NEXT from page 11 gives 12. Both land here on the next
		// frame and return to the index.
		default:												// If er're outside all the defined ages, then set the page to 1.
			pageIndex = 1;
			break;
		}
		if (GUI.Button (new Rect (10, 360, 70, 30), "BACK")) {	// The back...
			pageIndex--;										// ... and next buttons decrements or increments the page index.
		}
		if (GUI.Button (new Rect (90, 360, 70, 30), "NEXT")) {
			pageIndex++;
		}
		if (GUI.Button (new Rect (180, 360, 70, 30), "HOME")) {	// The home button always sets the page to the index.
			pageIndex = 1;
		}
		// Resetting to 1 means help always reopens on the index.
		if (GUI.Button (new Rect (720, 360, 70, 30), "CLOSE")) {// The close button set the page to the index and finally closes the window.
			pageIndex = 1;
			HelpIsShowing = false;
		}
		// Show the page number.
		GUI.Label (new Rect (365, 365, 70, 30), string.Format ("Page {0}/{1}", pageIndex, 11));
	}
}

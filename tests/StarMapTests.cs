// The star map (level 0): its jobs, then the rules of planets and turns.
using System.Linq;
using UnityEngine;
using Xunit;

public class StarMapTests : Game
{
	[Fact]
	public void NewGameAsksForDifficultyAndSetsUpSixteenPlanets()
	{
		string start = Play("frames\nshow");
		Assert.Contains("window Start\n", start);
		Assert.Contains("button Easy\nbutton Medium\nbutton Hard", start);
		string chosen = Play("click Hard\nframes\nshow");
		Assert.Equal(3, Map.dificulty);
		Assert.DoesNotContain("window Start", chosen);
		Assert.Single(Object.FindObjectsOfType(typeof(PlanetController)));
		Assert.Equal(16, Planets.Select(p => p.name).Distinct().Count());
		Planet home = Named("Piriana");
		// Piriana is the only planet the player owns at the start: connected, with 3 ships in
		// garrison.
		Assert.True(home.owner == 1 && home.Connected && home.Garison == 3);
		Assert.All(Planets.Where(p => p != home), p => Assert.Equal(0, p.owner));
	}

	[Fact]
	public void StatusBarShowsTurnActionsResourcesAndFleet()
	{
		NewGame();
		string status = Play("show");
		Assert.Contains("label Turn: 1  Actions: 1", status);
		// "2/3" is fleet size over the home world's 3 factories, which is the limit FILL FLEET
		// fills to.
		Assert.Contains("label " + Map.Incentive + "\ntexture WorkerTexture\nlabel " + Map.Workers + "\ntexture FleetTexture\nlabel 2/3\n", status);
	}

	[Fact]
	public void ClickingAPlanetOpensItsCommandWindowAndRightClickClosesInfoThenDeselects()
	{
		NewGame();
		Planet enemy = Enemy;
		string command = Select(enemy) + Play("show");
		Assert.Contains("window Command\nlabel " + enemy.name + "\nbutton Attack\nbutton Info", command);
		// The first right-click closes only the Info menu. The second one deselects the planet.
		Play("click Info\nright-click\nframes");
		string infoClosed = Play("show");
		Assert.Contains("window Command", infoClosed);
		Assert.DoesNotContain("window Menu", infoClosed);
		Assert.DoesNotContain("window Command", Play("right-click\nframes\nshow"));
		Select(Named("Piriana"));
		string own = Play("show");
		Assert.Contains("label Piriana\nbutton Build\nbutton Info", own);
		Assert.DoesNotContain("button Attack", own);
	}

	[Fact]
	public void InfoShowsThePlanetsNameAndDescription()
	{
		NewGame();
		Select(Named("Gigantus"));
		string info = Play("click Info\nframes\nshow");
		Assert.Contains("window Menu\nlabel Gigantus\nlabel Gigantus is the largest world", info);
	}

	[Fact]
	public void BuildingPaysItsCostAddsTheBuildingAndUsesTheAction()
	{
		NewGame();
		Planet home = Named("Piriana");
		Map.Incentive = Map.Workers = 500;
		Select(home);
		string menu = Play("click Build\nframes\nshow");
		// Three "+" buttons and "^". There is no "*" because the home world is already connected.
		Assert.Equal(3, menu.Split('\n').Count(l => l == "button +"));
		Assert.Contains("button ^", menu);
		Assert.DoesNotContain("button *", menu);
		int cost = home.FactoryIcentiveCost();
		// The second "+" is the factory: 3 factories become 4.
		Play("click 2 +");
		Assert.Equal(4, home.Factories);
		Assert.Equal(500 - cost, Map.Incentive);
		Assert.Equal(495, Map.Workers);
		string after = Play("frames\nshow");
		Assert.Contains("Actions: 0", after);
		Assert.DoesNotContain("button +", after);
		// Moves one garrison ship into the fleet: garrison 3→2, fleet 2→3.
		Play("click ^");
		Assert.Equal(2, home.Garison);
		Assert.Equal(3, Map.PlayerNumberOfShips);
	}

	[Fact]
	public void FillFleetMovesGarrisonShipsUpToTheFactoryCountLeavingOneOnEachPlanet()
	{
		NewGame();
		Planet home = Named("Piriana");
		// Fleet 2 of 3 takes one ship (garrison 3→2). From an empty fleet only one more ship
		// comes, because one ship must stay on the planet.
		Play("click FILL FLEET");
		Assert.Equal(3, Map.PlayerNumberOfShips);
		Assert.Equal(2, home.Garison);
		Map.PlayerNumberOfShips = 0;
		Play("click FILL FLEET");
		Assert.Equal(1, Map.PlayerNumberOfShips);
		Assert.Equal(1, home.Garison);
	}

	[Fact]
	public void EndTurnCountsTheTurnAndPaysTheHomeWorldsIncome()
	{
		NewGame();
		int workers = Map.Workers, incentive = Map.Incentive;
		string status = Play("click END TURN\nframes\nshow");
		Assert.Contains("label Turn: 2  Actions: 1", status);
		// Net change for one turn: workers +4, incentive +3.
		Assert.Equal(workers + 4 * 2 - 2 * 2, Map.Workers);
		Assert.Equal(incentive + 2 * 3 - 3, Map.Incentive);
	}

	[Fact]
	public void AttackSpendsAnActionAndLoadsTheBattle()
	{
		NewGame();
		Planet enemy = Enemy;
		Select(enemy);
		Assert.Contains("Loaded level 1", Play("click Attack\nframes 2"));
		Assert.True(Map.inBattle);
		// Enemy ships mirror the planet's ships. Player ships equal the fleet of 2.
		Assert.Equal(enemy.SmallShips, Map.CurrentBattle.numberOfSmallEnemies);
		Assert.Equal(enemy.LargeShips, Map.CurrentBattle.numberOfLargeEnemies);
		Assert.Equal(2, Map.CurrentBattle.numberOfPlayerships);
		foreach (GameObject ship in Ships(BaseBehaviour.EnemyLayer).ToArray())
			Kill(ship);
		// With every enemy dead, three frames bring the map back. The attack has used the turn's
		// only action.
		Assert.Contains("label Turn: 1  Actions: 0", Play("frames 3\nshow"));
		Play("right-click");
		Select(Enemy);
		// No actions are left, so the Attack button is not offered.
		Assert.DoesNotContain("button Attack", Play("show"));
	}

	[Fact]
	public void AWonBattleGivesThePlanetToThePlayerAndTheFleetIsTheSurvivors()
	{
		Planet won = Attack();
		foreach (GameObject ship in Ships(BaseBehaviour.EnemyLayer).ToArray())
			Kill(ship);
		// Killing one escort leaves a single survivor, which becomes the whole fleet.
		Kill(Ships(BaseBehaviour.PlayerLayer).First(s => s.tag != "Player"));
		Play("frames 3");
		Assert.Null(Map.CurrentBattle);
		Assert.True(won.owner == 1 && won.SmallShips == 0 && won.LargeShips == 0 && won.Garison == 0);
		Assert.Equal(1, Map.PlayerNumberOfShips);
		// Loading the main game again must not show Start again or create a second
		// PlanetController.
		Object.Instantiate(Object.FindObjectsOfType(typeof(MainGameSpawner)).Cast<MainGameSpawner>().Single().MainGame);
		Assert.DoesNotContain("window Start", Play("frames 2\nshow"));
		Assert.Single(Object.FindObjectsOfType(typeof(PlanetController)));
		// A pending battle with one player ship hands that ship to the won planet's garrison on
		// the next frame.
		Map.CurrentBattle = new Battle { numberOfPlayerships = 1 };
		Play("frames");
		Assert.Equal(1, won.Garison);
	}

	[Fact]
	public void OwningEveryPlanetWinsTheGame()
	{
		NewGame();
		Planet last = Enemy;
		foreach (Planet p in Planets.Where(p => p != last))
			p.owner = 1;
		// The win appears only when all 16 planets are owned.
		Assert.DoesNotContain("You've won", Play("frames\nshow"));
		last.owner = 1;
		Assert.Contains("label You've won the game!!! ", Play("frames\nshow"));
	}

	[Fact]
	public void HelpHasElevenPagesAndItsButtonsTurnThem()
	{
		NewGame();
		string index = Play("click Help\nframes\nshow");
		Assert.Contains("button Quick guide\nbutton Battle and ship control\nbutton Getting ships in your fleet\nbutton Building Guide\nbutton Your number of turns\nbutton Icon overview\nbutton BACK\nbutton NEXT\nbutton HOME\nbutton CLOSE\nlabel Page 1/11", index);
		Assert.Contains("label Page 2/11", Play("click Quick guide\nshow"));
		Assert.Contains("label Page 3/11", Play("click NEXT\nshow"));
		Assert.Contains("label Page 2/11", Play("click BACK\nshow"));
		Assert.Contains("label Page 1/11", Play("click HOME\nshow"));
		string icons = Play("click Icon overview\nframes\nshow");
		Assert.Contains("texture FactoryTexture\ntexture AsylumTexture", icons);
		Assert.Contains("label Factory\nlabel Housing\nlabel Cleaning service", icons);
		Assert.Contains("label Page 11/11", icons);
		// NEXT on the last page wraps round to page 1.
		Assert.Contains("label Page 1/11", Play("click NEXT\nframes\nshow"));
		Play("click CLOSE\nframes");
		Assert.False(Map.HelpIsShowing);
	}

	[Fact]
	public void MusicPlaysLoopedUntilTurnedOffAndSoundOffSilencesTheBattle()
	{
		// The star map plays one of two tracks.
		Assert.Matches("play Star map [12]", NewGame());
		Assert.True(((AudioSource)Object.FindObjectsOfType(typeof(AudioSource)).Single()).loop);
		string off = Play("click Music on\nclick Sound on\nframes\nshow");
		Assert.Contains("stop Star map", off);
		Assert.Contains("button Music off\nbutton Sound off", off);
		Select(Enemy);
		// With sound off, neither holding fire for 30 frames nor a kill may produce a "play" line.
		string battle = Play("click Attack\nframes 2\nhold mouse0\nframes 30");
		// The kill runs inside Play so the sounds it would cause are captured.
		battle += Play("frames", () => Kill(Ships(BaseBehaviour.EnemyLayer)[0]));
		Assert.DoesNotContain("play ", battle);
	}

	[Fact]
	public void CostsGrowWithBuildingsAndTheCostMultiplier()
	{
		NewGame();
		Planet helios = Named("Helios");
		helios.Asylums = 2;
		helios.Factories = 3;
		helios.Mines = 1;
		Assert.Equal(new[] { 10, 30, 10, 30, 20, 21, 4, 5 }, new[] { helios.AsylumWorkerCost(), helios.AsylumIcentiveCost(), helios.FactoryWorkerCost(), helios.FactoryIcentiveCost(), helios.MineWorkerCost(), helios.MineIcentiveCost(), helios.GateCostWorkers(), helios.GateCostIncentive() });
		// The help text quotes the same costs as the cost methods.
		Assert.Contains("10 workers and 30 incentive", helios.BuildAsylumHelp());
		Assert.Contains("10 workers and 30 incentive", helios.BuildFactoryHelp());
		Assert.Contains("20 workers and 21 incentive", helios.BuildMineHelp());
		Assert.Contains("4 workers and 5 incentive", helios.BuildGateHelp());
	}

	[Fact]
	public void OnlyAConnectedPlanetBuildsAndAConqueredOneNeedsTheSungateFirst()
	{
		NewGame();
		Map.Incentive = Map.Workers = 500;
		// Gaia is neither owned nor connected, and Piriana is already connected, so none of these
		// is allowed.
		Assert.False(Named("Gaia").CanBuildAsylum() || Named("Gaia").CanBuildFactory() || Named("Gaia").CanBuildMine());
		Assert.False(Named("Piriana").CanBuildGate());
		Planet conquered = Named("Gigantus");
		conquered.owner = 1;
		Select(conquered);
		string menu = Play("click Build\nframes\nshow");
		Assert.Contains("texture SunGateNotPresentTexture\nbutton *", menu);
		Assert.DoesNotContain("button +", menu);
		Play("click *");
		Assert.True(conquered.Connected);
		// The sungate cost 4 workers and 5 incentive out of 500 each.
		Assert.Equal(496, Map.Workers);
		Assert.Equal(495, Map.Incentive);
		Play("click END TURN\nframes");
		// After the turn ends, the conquered planet's line runs from it to Piriana.
		LineRenderer line = conquered.GetComponent<LineRenderer>();
		Assert.Equal(conquered.transform.position, line.GetPosition(0));
		Assert.Equal(Named("Piriana").transform.position, line.GetPosition(1));
		// With no incentive, nothing can be built, even on the home world.
		Map.Incentive = 0;
		Assert.False(Named("Piriana").CanBuildAsylum() || Named("Piriana").CanBuildFactory() || Named("Piriana").CanBuildMine());
	}

	[Fact]
	public void PlayerPlanetsBuildGarrisonAndPayIncomeOnlyWhenConnected()
	{
		NewGame();
		Planet p = Named("Mediocorum");
		p.owner = 1;
		p.Connected = true;
		p.Asylums = 3;
		p.Mines = 2;
		p.Factories = 2;
		p.Garison = 1;
		Map.Workers = Map.Incentive = 10;
		p.ProcessTurn();
		// Connected: garrison 1→2, workers 10→11, incentive 10→12.
		Assert.Equal(new[] { 2, 9 + 2, 7 + 5 }, new[] { p.Garison, Map.Workers, Map.Incentive });
		p.Connected = false;
		p.Garison = 1;
		p.ProcessTurn();
		// Unconnected, the garrison still grows, but there is no income.
		Assert.Equal(new[] { 2, 11, 12 }, new[] { p.Garison, Map.Workers, Map.Incentive });
		p.Connected = true;
		p.Mines = 5;
		p.ProcessTurn();
		// With 5 mines the incentive gain rises to 13 and workers stay at 11.
		Assert.Equal(new[] { 2, 11, 12 + 15 - 2 }, new[] { p.Garison, Map.Workers, Map.Incentive });
	}

	[Fact]
	public void EnemyPlanetsGrowByDifficulty()
	{
		// Hard sets difficulty 3.
		Play("click Hard\nframes");
		Planet p = Named("Mediocorum");
		p.Asylums = 1000;
		p.Factories = p.Mines = p.SmallShips = p.LargeShips = 0;
		p.ProcessTurn();
		// On Hard, an enemy planet adds 3 factories per turn.
		Assert.Equal(3, p.Factories);
		p.ProcessTurn();
		// After two turns: 6 factories, 3 mines, 2 small and 1 large ship. Asylums stay at 1000.
		Assert.Equal(new[] { 6, 3, 1000, 2, 1 }, new[] { p.Factories, p.Mines, p.Asylums, p.SmallShips, p.LargeShips });
	}

	[Fact]
	public void ActionsGrowWithConnectedWorldsAndTreasuryIsCappedAt999()
	{
		NewGame();
		Planet[] enemies = Planets.Where(p => p.owner == 0).ToArray();
		foreach (Planet p in enemies.Take(2))
			p.owner = 1;
		foreach (Planet p in enemies.Take(2))
			p.Connected = true;
		Map.Incentive = Map.Workers = 5000;
		// Three connected worlds give 2 actions. Both treasuries are clamped from 5000 down to
		// 999.
		Assert.Contains("Actions: 2", Play("click END TURN\nframes\nshow"));
		Assert.Equal(999, Map.Incentive);
		Assert.Equal(999, Map.Workers);
		foreach (Planet p in enemies.Take(8))
			p.owner = 1;
		foreach (Planet p in enemies.Take(8))
			p.Connected = true;
		// Nine connected worlds give 4 actions.
		Assert.Contains("Actions: 4", Play("click END TURN\nframes\nshow"));
	}
}

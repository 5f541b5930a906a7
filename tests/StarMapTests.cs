// The star map (level 0): J1-J12 of shared/JOBS.md, then the rules of planets and turns.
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
		Assert.True(home.owner == 1 && home.Connected && home.Garison == 3);
		Assert.All(Planets.Where(p => p != home), p => Assert.Equal(0, p.owner));
	}

	[Fact]
	public void StatusBarShowsTurnActionsResourcesAndFleet()
	{
		NewGame();
		string status = Play("show");
		Assert.Contains("label Turn: 1  Actions: 1", status);
		Assert.Contains("label " + Map.Incentive + "\ntexture WorkerTexture\nlabel " + Map.Workers + "\ntexture FleetTexture\nlabel 2/3\n", status);
	}

	[Fact]
	public void ClickingAPlanetOpensItsCommandWindowAndRightClickClosesInfoThenDeselects()
	{
		NewGame();
		Planet enemy = Enemy;
		string command = Select(enemy) + Play("show");
		Assert.Contains("window Command\nlabel " + enemy.name + "\nbutton Attack\nbutton Info", command);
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
		Assert.Equal(3, menu.Split('\n').Count(l => l == "button +"));
		Assert.Contains("button ^", menu);
		Assert.DoesNotContain("button *", menu);
		int cost = home.FactoryIcentiveCost();
		Play("click 2 +");
		Assert.Equal(4, home.Factories);
		Assert.Equal(500 - cost, Map.Incentive);
		Assert.Equal(495, Map.Workers);
		string after = Play("frames\nshow");
		Assert.Contains("Actions: 0", after);
		Assert.DoesNotContain("button +", after);
		Play("click ^");
		Assert.Equal(2, home.Garison);
		Assert.Equal(3, Map.PlayerNumberOfShips);
	}

	[Fact]
	public void FillFleetMovesGarrisonShipsUpToTheFactoryCountLeavingOneOnEachPlanet()
	{
		NewGame();
		Planet home = Named("Piriana");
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
		Assert.Equal(enemy.SmallShips, Map.CurrentBattle.numberOfSmallEnemies);
		Assert.Equal(enemy.LargeShips, Map.CurrentBattle.numberOfLargeEnemies);
		Assert.Equal(2, Map.CurrentBattle.numberOfPlayerships);
		foreach (GameObject ship in Ships(BaseBehaviour.EnemyLayer).ToArray())
			Kill(ship);
		Assert.Contains("label Turn: 1  Actions: 0", Play("frames 3\nshow"));
	}

	[Fact]
	public void AWonBattleGivesThePlanetToThePlayerAndTheFleetIsTheSurvivors()
	{
		Planet won = Attack();
		foreach (GameObject ship in Ships(BaseBehaviour.EnemyLayer).ToArray())
			Kill(ship);
		Kill(Ships(BaseBehaviour.PlayerLayer).First(s => s.tag != "Player"));
		Play("frames 3");
		Assert.Null(Map.CurrentBattle);
		Assert.True(won.owner == 1 && won.SmallShips == 0 && won.LargeShips == 0 && won.Garison == 0);
		Assert.Equal(1, Map.PlayerNumberOfShips);
	}
}

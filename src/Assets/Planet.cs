/*
 * Models one planet's economy, where costs are paid from the shared Workers and Incentive pool on
 * PlanetController.CurrentController. Cost methods scale with CostMultiplier, with existing
 * building counts, or with the number of connected worlds. Each CanBuild method compares a cost
 * against the pool, and the matching Build method deducts the same cost without checking it again.
 * ProcessTurn sends owner 1 to player income and upkeep, and every other owner to an AI that saves
 * private stockpiles and spends them on ships and buildings. The help methods format the current
 * costs as text.
 */
using UnityEngine;

public class Planet: MonoBehaviour {

	public SpriteRenderer r;

	public string Name = string.Empty;

	public string Description = string.Empty;

	public int owner;

	public int SmallShips, LargeShips, Garison;

	public int Asylums, Factories, Mines;

	public bool Connected;

	public bool AsylumBuildable = true;

	public bool FactoryBuildable = true;

	public bool MineBuilable = true;

	public float FactoryMultiplier = 1f;
	
	
	public float WorkerMultiplier = 2f;
	
	
	public float MineMultiplier = 3f;
	
	
	public float CostMultiplier = 1f;
	
	
	
	/// <summary>
	/// Private stockpiles read and written only by ProcessTurnEnemy; they carry over between turns
	/// and never touch the shared pool.
	/// </summary>
	private int localWorkers, localIncentive;
	
	
	
	
	private const float AIBUILDINGCOSTMULTIPLIER = 7.5f;
	
	private const float AISHIPCONSTMULTIPLIER = 2f;
	
	
	
	
	
	
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public int AsylumWorkerCost()
	{
		return (int) (5 * CostMultiplier);
	}
	
	public int AsylumIcentiveCost()
	{
		// CostMultiplier scales only the per-asylum term, and the cast truncates; Asylums=2 with
		// multiplier 1 gives 10+10=20.
		return (int) (10 + 5 * Asylums * CostMultiplier);
	}
	
	public int FactoryWorkerCost()
	{
		return (int) (5 * CostMultiplier);
	}
	
	public int FactoryIcentiveCost()
	{
		// The first factory costs no incentive, because Factories=0 makes this 0.
		return (int) (5 * Factories * CostMultiplier);
	}
	
	public int MineWorkerCost()
	{
		return (int) (10 * CostMultiplier);
	}
	
	public int MineIcentiveCost()
	{
		// Mines=0 gives 1; Mines=2 with multiplier 1.5 gives 1+30=31.
		return (int) (1 + 10 * Mines * CostMultiplier);
	}
	
	public int GateCostWorkers()
	{
		// Gate costs ignore CostMultiplier and grow with TotalConnectedWorlds; three connected
		// worlds cost 12 workers and 15 incentive.
		return 4 * PlanetController.CurrentController.TotalConnectedWorlds;
	}
	
	public int GateCostIncentive()
	{
		return 5 * PlanetController.CurrentController.TotalConnectedWorlds;
	}
	
	
	public bool CanBuildAsylum()
	{
		if (!AsylumBuildable)
			return false;
		
		if (!Connected)
			return false;
		
		if (PlanetController.CurrentController.Incentive < AsylumIcentiveCost())
			return false;
		
		if (PlanetController.CurrentController.Workers < AsylumWorkerCost())
			return false;
		
		return true;
	}
	
	public bool CanBuildFactory()
	{
		if (!FactoryBuildable)
			return false;
		
		if (!Connected)
			return false;
		
		if (PlanetController.CurrentController.Incentive < FactoryIcentiveCost())
			return false;
		
		if (PlanetController.CurrentController.Workers < FactoryWorkerCost())
			return false;
		
		return true;
	}
	
	public bool CanBuildMine()
	{
		if (!MineBuilable)
			return false;
		
		if (!Connected)
			return false;
		
		if (PlanetController.CurrentController.Incentive < MineIcentiveCost())
			return false;
		
		if (PlanetController.CurrentController.Workers < MineWorkerCost())
			return false;
		
		return true;
	}

	public bool CanBuildGate()
	{
		// A gate is only offered on an unconnected planet, and the other CanBuild checks need the
		// opposite.
		if (Connected)
			return false;

		if (PlanetController.CurrentController.Workers < GateCostWorkers())
			return false;

		if (PlanetController.CurrentController.Incentive < GateCostIncentive())
			return false;

		return true;
	}
	
	public void BuildAsylum()
	{
		// The costs are read before the count goes up, so the amounts deducted match what the
		// CanBuild check compared.
		PlanetController.CurrentController.Incentive -= AsylumIcentiveCost();
		PlanetController.CurrentController.Workers -= AsylumWorkerCost();
		
		Asylums++;
	}
	
	public void BuildFactory()
	{
		PlanetController.CurrentController.Incentive -= FactoryIcentiveCost();
		PlanetController.CurrentController.Workers -= FactoryWorkerCost();
		
		Factories++;
	}
	
	public void BuildMine()
	{
		PlanetController.CurrentController.Incentive -= MineIcentiveCost();
		PlanetController.CurrentController.Workers -= MineWorkerCost();
		
		Mines++;
	}
	
	public void BuildSunGate()
	{
		PlanetController.CurrentController.Workers -= GateCostWorkers();
		PlanetController.CurrentController.Incentive -= GateCostIncentive();
		// Connecting unlocks the other buildings and makes ProcessTurnPlayer pay its yield into
		// the shared pool.
		Connected = true;
	}

	public void ProcessTurn ()
	{
		if (owner == 1)
			ProcessTurnPlayer();
		else
			ProcessTurnEnemy ();
	}

	private void ProcessTurnEnemy()
	{


		localWorkers += (int) (Asylums * WorkerMultiplier);

		localIncentive += (int) (Mines * MineMultiplier);

		// These are ship targets; with Factories=3 and dificulty=2, ss=12 and ls=(3/2)*2=2 because
		// of integer division.
		int ss = (Factories * 2) * PlanetController.CurrentController.dificulty;

		int ls =(Factories / 2) * PlanetController.CurrentController.dificulty;

		// The ship price rises with the current count, so the first ship is free; with
		// SmallShips=2 the price is 2 workers and 16 incentive.
		if (SmallShips < ss && localWorkers >= 1 * SmallShips && localIncentive >= 4 * SmallShips* AISHIPCONSTMULTIPLIER)
		{
			localWorkers -= 1 * SmallShips;
			localIncentive -= (int) (4* SmallShips* AISHIPCONSTMULTIPLIER);
			
			SmallShips++;
			// At dificulty 3 the planet gains two small ships for the price of one.
			if (PlanetController.CurrentController.dificulty == 3)
				SmallShips++;
		}
		
		if (LargeShips < ls && localWorkers >= 3 * LargeShips && localIncentive >= 15 * LargeShips* AISHIPCONSTMULTIPLIER)
		{
			localWorkers -= 3 * LargeShips;
			localIncentive -= (int) (15 * LargeShips* AISHIPCONSTMULTIPLIER);
			
			LargeShips++;
		}
		
		
			
		// Mines, factories and asylums are tried in that order against the same localWorkers, so
		// each check sees what is left after the earlier ones. The float cost is truncated when it
		// is deducted, and each purchase adds dificulty buildings.
		if (localWorkers >= (Mines) * AIBUILDINGCOSTMULTIPLIER && Mines < (Factories * 2) && Mines < (Asylums * 3))
		{
			localWorkers -= (int ) (Mines * AIBUILDINGCOSTMULTIPLIER);
				Mines += PlanetController.CurrentController.dificulty;
		}
		if (localWorkers >= (Factories) * AIBUILDINGCOSTMULTIPLIER && Factories < (Asylums * 3))
		{
			localWorkers -= (int ) (Factories * AIBUILDINGCOSTMULTIPLIER);
				Factories += PlanetController.CurrentController.dificulty;
		}
		if ( localWorkers >= (Asylums) * AIBUILDINGCOSTMULTIPLIER)
		{
			localWorkers -= (int ) (Asylums * AIBUILDINGCOSTMULTIPLIER);
				Asylums += PlanetController.CurrentController.dificulty;
		}
	}


	private void ProcessTurnPlayer()
	{
		// The player's yield is net of upkeep: the garrison costs incentive and each mine costs
		// two workers.
		int w = (int) (Asylums * WorkerMultiplier);
		int i = (int) (Mines * MineMultiplier);
		
		i -= (Garison);
		w -= (Mines * 2);
		// The garrison grows by one step a turn while it is below Factories. A connected planet
		// pays from the pool, which must strictly exceed 1 worker and 3 incentive; otherwise the
		// planet pays from its own yield.
		if (Garison < Factories)
		{
			if (Connected)
			{
				if (PlanetController.CurrentController.Workers > 1 && PlanetController.CurrentController.Incentive > 3)
				{
					Garison += (int) (1 * FactoryMultiplier);
					PlanetController.CurrentController.Workers--;
					PlanetController.CurrentController.Incentive -= 3;
				}
			}
			else
			{
				if (w > 1 && i > 3)
				{
					Garison += (int) (1 * FactoryMultiplier);
					w-=1;
					i-=3;
				}
			}
		}

		if (Connected)
		{
			// A negative net is clamped to zero, so a deficit never drains the pool; an
			// unconnected planet's yield is discarded.
			PlanetController.CurrentController.Incentive += i >= 0? i : 0;
			PlanetController.CurrentController.Workers += w >= 0? w : 0;
		}
	}

	public string BuildAsylumHelp()
	{
		return string.Format("To build another asylum you will need \r\n{0} workers and {1} incentive.",
		                     AsylumWorkerCost(), AsylumIcentiveCost());
	}
	
	public string BuildFactoryHelp()
	{
		return string.Format("To build another factory you will need \r\n{0} workers and {1} incentive.",
		                     FactoryWorkerCost(), FactoryIcentiveCost());
	}
	
	public string BuildMineHelp()
	{
		return string.Format("To build another cleaning service you will need \r\n{0} workers and {1} incentive.",
		                     MineWorkerCost(), MineIcentiveCost());
	}

	public string BuildGateHelp()
	{
		return string.Format("To build the sungate you will need \r\n{0} workers and {1} incentive.",
		                     GateCostWorkers(), GateCostIncentive());
	}
}

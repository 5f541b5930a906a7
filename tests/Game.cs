// Drives the game as a player would: a fresh start of the example's program, then commands through its command loop.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test class. xUnit makes a new instance per test, so each test starts from a fresh
/// program. Parallel runs are off because the map, scene and command loop are shared static state.
/// </summary>
public abstract class Game
{
	protected Game()
	{
		Program.Start();
	}

	protected static PlanetController Map { get { return PlanetController.CurrentController; } }

	// Plays the commands; what first does before them is heard too.
	protected static string Play(string commands, System.Action first = null)
	{
		var output = new StringWriter();
		// The empty run and the commands share one writer, so output caused by first's actions
		// lands in the returned text.
		Application.Run(new StringReader(""), output);
		first?.Invoke();
		Application.Run(new StringReader(commands), output);
		return output.ToString();
	}

	protected static string NewGame()
	{
		return Play("click Easy\nframes");
	}

	protected static Planet[] Planets { get { return UnityEngine.Object.FindObjectsOfType(typeof(Planet)).Cast<Planet>().ToArray(); } }

	protected static Planet Named(string name)
	{
		return Planets.Single(p => p.name == name);
	}

	protected static Planet Enemy { get { return Planets.First(p => p.owner == 0); } }

	protected static string ScreenPoint(Vector3 world)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		// Whole pixels, which is the form the command loop's click and mouse commands take.
		return string.Format("{0:F0} {1:F0}", s.x, s.y);
	}

	protected static string Select(Planet planet)
	{
		return Play("click-at " + ScreenPoint(planet.transform.position) + "\nframes");
	}

	// A new game on Easy and an attack on an enemy planet; the battle's first frames have run.
	protected static Planet Attack()
	{
		NewGame();
		Planet target = Enemy;
		Select(target);
		Play("click Attack\nframes 2");
		return target;
	}

	protected static SmallShip Player { get { return GameObject.FindGameObjectWithTag("Player").GetComponent<SmallShip>(); } }

	protected static IList<GameObject> Ships(int layer)
	{
		return BaseBehaviour.GetObjectsFromLayer(layer);
	}

	protected static void Kill(GameObject ship)
	{
		ship.SendMessage("TakeDamage", new Damage(1000, DamageType.ArmourPiercing));
	}

	// Plays the battle as a player: aims at the nearest enemy, fires and closes in, until level 0 is loaded again
	// and its first frame has run.
	protected static string Fight()
	{
		string output = "";
		// Capped at 10000 frames, 10 per round, so a stuck battle ends after 1000 rounds instead
		// of hanging.
		for (int frame = 0; frame < 10000 && !output.Contains("Loaded level 0"); frame += 10)
		{
			GameObject me = GameObject.FindGameObjectWithTag("Player");
			// Between battle and map, or once every enemy is gone, there is nothing to aim at, so
			// only time advances.
			if (me == null || Ships(BaseBehaviour.EnemyLayer).Count == 0)
			{
				output += Play("frames");
				continue;
			}
			Vector3 player = me.transform.position;
			GameObject target = Ships(BaseBehaviour.EnemyLayer).OrderBy(e => Vector3.Distance(e.transform.position, player)).First();
			Vector3 d = target.transform.position - player;
			string commands = "mouse " + ScreenPoint(target.transform.position) + "\nhold mouse0\n";
			// A key is held only while the target is more than 1 away on that axis and more than 3
			// away in all. For d = (2, 0.5), magnitude ≈ 2.06, so all four keys are released.
			foreach (var (key, toward) in new[] { ("D", d.x > 1), ("A", d.x < -1), ("W", d.y > 1), ("S", d.y < -1) })
				commands += (toward && d.magnitude > 3 ? "hold " : "release ") + key + "\n";
			output += Play(commands + "frames 10");
		}
		// One more frame so level 0's first frame has run, as promised above.
		return output + Play("frames");
	}
}

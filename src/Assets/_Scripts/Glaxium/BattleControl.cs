/*
 * Builds a battle from the counts in PlanetController.CurrentController.CurrentBattle, counts
 * surviving ships every frame, and writes the survivors back when the battle ends. Start picks one
 * of three spawn layouts at random, instantiates allies, small enemies and large enemies into
 * three lists, finds the Player-tagged ship and only then sets battleStarted. Update recounts
 * living ships into enemiesLeft and alliesLeft, which OnGUI displays. When the player is gone or
 * no enemy is alive, BattleEnd replaces the battle's three counts with survivor counts, clears
 * inBattle and loads scene 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleControl : MonoBehaviour {

    public GameObject PlayerAlly;
    public GameObject EnemySmall;
    public GameObject EnemyLarge;

    List<SmallShip> playerShips = new List<SmallShip>();
    List<SmallShip> smallEnemies = new List<SmallShip>();
    List<SmallShip> largeEnemies = new List<SmallShip>();

    SmallShip player;
    bool battleStarted = false;
    int enemiesLeft = 0;
    int alliesLeft = 0;

	// Use this for initialization
    void Start()
    {

        var battle = PlanetController.CurrentController.CurrentBattle;

        float minX = -5;
        float maxX = 5;
        float minY = -2;
        // These defaults are never used, because every value the switch below can receive replaces
        // them.
        float maxY = -4;

        float enemyMinX = -5;
        float enemyMaxX = 5;
        float enemyMinY = -18;
        float enemyMaxY = -14;

        // Integer Random.Range excludes its upper bound, so quadrant is 0, 1 or 2 and always
        // matches a case.
        int quadrant = Random.Range(0, 3);

        switch (quadrant)
        {
            // Allies go just right of the origin at x 2 to 4 and enemies further right at x 14 to
            // 18; case 1 mirrors this with negative x, and case 2 uses positive y instead.
            case 0:
                minX = 2;
                maxX = 4;
                minY = -5;
                maxY = 5;

                enemyMinX = 14;
                enemyMaxX = 18;
                enemyMinY = -5;
                enemyMaxY = 5;
                break;
            case 1:
                minX = -2;
                maxX = -4;
                minY = -5;
                maxY = 5;

                enemyMinX = -14;
                enemyMaxX = -18;
                enemyMinY = -5;
                enemyMaxY = 5;
                break;
            case 2:
                minX = -5;
                maxX = 5;
                minY = 2;
                maxY = 4;

                enemyMinX = -5;
                enemyMaxX = 5;
                enemyMinY = 18;
                enemyMaxY = 14;

                break;
        }
        
        for (int i = 0; i < battle.numberOfPlayerships; i++)
        {
            var ally = (GameObject.Instantiate(PlayerAlly, new Vector3(Random.Range(minX, maxX), Random.Range(minY, maxY), 0), Quaternion.identity) as GameObject);
            playerShips.Add(ally.GetComponent<SmallShip>());
        }

        for (int i = 0; i < battle.numberOfSmallEnemies; i++)
        {
            // The two-argument Vector3 sets z to 0, so enemies share the allies' plane.
            var enemy = (GameObject.Instantiate(EnemySmall, new Vector3(Random.Range(enemyMinX, enemyMaxX), Random.Range(enemyMinY, enemyMaxY)), Quaternion.identity) as GameObject);
            smallEnemies.Add(enemy.GetComponent<SmallShip>());
        }

        for (int i = 0; i < battle.numberOfLargeEnemies; i++)
        {
            var enemy = (GameObject.Instantiate(EnemyLarge, new Vector3(Random.Range(enemyMinX, enemyMaxX), Random.Range(enemyMinY, enemyMaxY)), Quaternion.identity) as GameObject);
            largeEnemies.Add(enemy.GetComponent<SmallShip>());
        }

        // If no object has the Player tag, this throws before battleStarted is set, and Update
        // then does nothing.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<SmallShip>();

        battleStarted = true;

    }

    // Update is called once per frame
    void Update()
    {

        if (!battleStarted)
            return;

        // A destroyed Unity object compares equal to null, so losing the player's ship ends the
        // battle.
        if (player == null)
        {
            BattleEnd();
        }

        // Counts are rebuilt from zero each frame, and a ship counts only if it is not destroyed
        // and reports IsAlive.
        enemiesLeft = 0;
        alliesLeft = 0;

        for (int i = 0; i < smallEnemies.Count; i++)
        {
            if (smallEnemies[i] != null && smallEnemies[i].IsAlive)
            {
                enemiesLeft++;
            }
        }

        for (int i = 0; i < largeEnemies.Count; i++)
        {
            if (largeEnemies[i] != null && largeEnemies[i].IsAlive)
            {
                enemiesLeft++;
            }
        }

        for (int i = 0; i < playerShips.Count; i++)
        {
            if (playerShips[i] != null && playerShips[i].IsAlive)
            {
                alliesLeft++;
            }
        }

        // For example, 2 small and 1 large enemy spawned with all three destroyed gives
        // enemiesLeft 0 and ends the battle.
        if (enemiesLeft == 0)
        {
            BattleEnd();
        }

    }

    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width - 100, 10, 100, 20), string.Format("Enemies: {0}", enemiesLeft));
        GUI.Label(new Rect(Screen.width - 100, 30, 100, 20), string.Format("Allies: {0}", alliesLeft));
        GUI.Label(new Rect(Screen.width - 100, 50, 100, 20), string.Format("Player: {0}", player != null && player.Health.CurrentHealth > 0));
    }

    void BattleEnd()
    {
        // Clearing this first makes later frames return early in Update.
        battleStarted = false;

        // Count Units left and transfer back to other gamestate

        PlanetController.CurrentController.CurrentBattle.numberOfLargeEnemies = 0;
        PlanetController.CurrentController.CurrentBattle.numberOfSmallEnemies = 0;
        PlanetController.CurrentController.CurrentBattle.numberOfPlayerships = 0;

        // The counts were zeroed just above, so each now holds only survivors; for example, 3
        // small enemies spawned with 1 alive leaves numberOfSmallEnemies at 1.
        for (int i = 0; i < smallEnemies.Count; i++)
        {
            if (smallEnemies[i] != null && smallEnemies[i].IsAlive)
            {
                PlanetController.CurrentController.CurrentBattle.numberOfSmallEnemies++;
            }
        }

        for (int i = 0; i < largeEnemies.Count; i++)
        {
            if (largeEnemies[i] != null && largeEnemies[i].IsAlive)
            {
                PlanetController.CurrentController.CurrentBattle.numberOfLargeEnemies++;
            }
        }

        for (int i = 0; i < playerShips.Count; i++)
        {
            if (playerShips[i] != null && playerShips[i].IsAlive)
            {
                PlanetController.CurrentController.CurrentBattle.numberOfPlayerships++;
            }
        }

        PlanetController.CurrentController.inBattle = false;


        // Loads the first scene in the build list.
        Application.LoadLevel(0);

        return;

    }
}

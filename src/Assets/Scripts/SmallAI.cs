/*
 * Steers one ship each frame toward the nearest ship on the opposing layer and fires when close.
 * Update refreshes Target, then MoveOrder and ShootOrder act on it through the SmallShip component
 * cached in Start. Movement adds a pull toward the target to push-away terms from nearby ships on
 * this object's own layer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmallAI : MonoBehaviour
{
    private SmallShip ship;
    public GameObject Target;
    private const float SWARM_MAGIC_NUMBER = .3f;
    private const float ENEMY_MAGIC_NUMBER = 7f;
    private const float DISTANCE_MAGIC_NUMBER = 4f;
    private const float DISTANCE_SHOOT_MAGIC_NUMBER = 3.5f;



    void Start ()
    {
	ship = gameObject.GetComponent<SmallShip>();
    }
	
    void Update ()
    {
        GetTarget();
        // With no opposing ship ever found, the ship neither moves nor shoots this frame.
        if (Target == null)
        {
            return;
        }

        MoveOrder();
        ShootOrder();
    }

    void ShootOrder()
    {
        // Uses the true distance, so firing starts within 3.5 units of the target.
        float distance = Vector3.Distance(gameObject.transform.position, Target.transform.position);
        if (distance <= DISTANCE_SHOOT_MAGIC_NUMBER)
            ship.ShootPrimary();
    }

    void MoveOrder()
    {

        Vector3 movementdirection = Vector3.zero;
        //movement from target
        Vector3 t = Target.transform.position - gameObject.transform.position;

        // The pull toward the target, at length 7, applies only while the squared offset exceeds
        // 3.5; otherwise only the spacing terms move the ship.
        if (t.sqrMagnitude > DISTANCE_SHOOT_MAGIC_NUMBER)
        {
         
            movementdirection = (t).normalized * ENEMY_MAGIC_NUMBER;

        }

        //face target
        ship.Engine.TurnShip(t);

        // Queries ships on this object's own layer, passing 16 (4 squared) as the range.
        List<GameObject> ships = BaseBehaviour.GetObjectsOnLayerWithRange(gameObject.layer == BaseBehaviour.EnemyLayer ? BaseBehaviour.EnemyLayer : BaseBehaviour.PlayerLayer, gameObject.transform.position, DISTANCE_MAGIC_NUMBER * DISTANCE_MAGIC_NUMBER);
        foreach (GameObject g in ships)
        {
            if (g == gameObject)
            {
                continue;
            }


            Vector3 movefromtarget = gameObject.transform.position - g.transform.position;
            // Each axis adds 0.3 divided by that axis's offset, pushing away from the neighbour:
            // an x offset of 2 adds 0.15 and one of -0.5 adds -0.6, so closer ships push harder;
            // zero axes are skipped to avoid dividing by zero.
            movementdirection += new Vector3(movefromtarget.x == 0 ? 0 : SWARM_MAGIC_NUMBER / (movefromtarget.x), movefromtarget.y == 0 ? 0 : SWARM_MAGIC_NUMBER / (movefromtarget.y), 0);

        }

        //Swarm with friends
        ships = BaseBehaviour.GetObjectsOnLayerWithRange(gameObject.layer == BaseBehaviour.EnemyLayer ? BaseBehaviour.EnemyLayer : BaseBehaviour.PlayerLayer, gameObject.transform.position, DISTANCE_MAGIC_NUMBER * DISTANCE_MAGIC_NUMBER);
        foreach (GameObject g in ships)
        {
            if (g == gameObject)
            {
                continue;
            }


            Vector3 movefromtarget = gameObject.transform.position - g.transform.position;
            movementdirection += new Vector3(movefromtarget.x == 0 ? 0 : SWARM_MAGIC_NUMBER / (movefromtarget.x), movefromtarget.y == 0 ? 0 : SWARM_MAGIC_NUMBER / (movefromtarget.y), 0);

        }

        ship.Engine.MoveShip(movementdirection);
    }

    void GetTarget()
    {

        // Enemy-layer ships search the player layer; any other layer searches the enemy layer.
        IList<GameObject> ships = BaseBehaviour.GetObjectsFromLayer(gameObject.layer == BaseBehaviour.EnemyLayer ? BaseBehaviour.PlayerLayer : BaseBehaviour.EnemyLayer);
        float distance = float.MaxValue;
        foreach (GameObject ship in ships)
        {
            float d = Vector3.Distance(ship.transform.position, gameObject.transform.position);
            // Keeps the closest ship seen; with an empty list Target keeps its previous value.
            if (d < distance)
            {
                Target = ship;
                distance = d;
            }
        }
    }
}

/*
 * Keeps a static registry of GameObjects keyed by Unity layer that every instance shares. Awake
 * adds the object once, OnDestroy removes it, and the static lookups let other code find the
 * objects on a layer, optionally within a distance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BaseBehaviour : MonoBehaviour {

    static Dictionary<int, List<GameObject>> objectsPerLayer = new Dictionary<int, List<GameObject>>();
    public const int PlayerLayer = 8;
    public const int EnemyLayer = 9;
    public const int PlayerBullets = 10;
    public const int EnemyBullets = 11;

    public void AddObject(object o)
    {
        
    }

    public static IList<GameObject> GetObjectsFromLayer(int layer)
    {
        // A layer with no list yet gets an empty one, so callers never receive null and see later
        // additions in the same list.
        if (!objectsPerLayer.ContainsKey(layer))
            objectsPerLayer.Add(layer, new List<GameObject>());

        return objectsPerLayer[layer];
    }

    public static List<GameObject> GetObjectsOnLayerWithRange(int layer, Vector3 position, float maxDistanceSquared)
    {
        var objects = GetObjectsFromLayer(layer);
        var returnList = new List<GameObject>();

        // This compares squared distances, so pass the radius squared, for example 25 for 5 units.
        foreach (var o in objects)
            if ((o.transform.position - position).sqrMagnitude <= maxDistanceSquared)
                returnList.Add(o);

        return returnList; 
    }

    protected void Awake()
    {

        var o = GetObjectsFromLayer(gameObject.layer);

        foreach (var g in o)
        {
            if (g.GetInstanceID() == gameObject.GetInstanceID())
                return;
        }

        o.Add(gameObject);
    }

    protected void OnDestroy()
    {

        var o = GetObjectsFromLayer(gameObject.layer);
        o.Remove(gameObject);

    }

}

using UnityEngine;

public class MainGameSpawner : MonoBehaviour {

    public GameObject MainGame;

	// Use this for initialization
	void Start () {

        if (PlanetController.CurrentController == null)
        {
            GameObject.Instantiate(MainGame);
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Scrolls a material's texture offset. With followCamera set and a Player found, it eases toward
 * minus one fifth of the player's position, which gives parallax. Otherwise it adds Speed to both
 * axes every frame.
 */
using UnityEngine;

public class RollingTexture : MonoBehaviour {

    public bool followCamera = false;
    public GameObject Player;
	public float Speed = 0.01f;
	
	// Use this for initialization
	void Start () {
	
		// Overwrites any Player assigned in the inspector.
		Player = GameObject.FindGameObjectWithTag("Player");

	}
	
	// Update is called once per frame
	void Update () {

		if (followCamera && Player != null)
		{
			
		Vector3 p = Player.transform.position;
			float x = -p.x / 5.0f;
			float y = -Player.transform.position.y / 5.0f;
			renderer.material.mainTextureOffset = Vector2.Lerp (renderer.material.mainTextureOffset, new Vector2(x,y), Speed * Time.deltaTime);
		}
		else
		{
			renderer.material.mainTextureOffset = renderer.material.mainTextureOffset + new Vector2(Speed, Speed);
		}


	}
}

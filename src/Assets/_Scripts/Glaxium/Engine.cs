using UnityEngine;

public class Engine : MonoBehaviour {

    private GameObject owner;
    public float Speed = 1f;
    public float MaxTurn = 1f;

	// Use this for initialization
	void Start () {

		if (transform.parent.tag != "Player")
		{
			if (PlanetController.CurrentController.dificulty == 2)
			{
				Speed = 2.1f;
			}
			if (PlanetController.CurrentController.dificulty == 3)
			{
				Speed = 2.3f;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void MoveShip(Vector3 direction)
    {
        // Normalize direction into an 0 to 1 float where 1.0 is max speed.
        direction = new Vector3(direction.x, direction.y, 0.0f);
        transform.parent.rigidbody2D.velocity = direction.normalized * Speed;
    }

    public void TurnShip(Vector3 direction)
    {
        direction = new Vector3(direction.x, direction.y, 0.0f);

        // Calculate Angle and turn the engine
        float newAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        gameObject.transform.parent.rotation = Quaternion.Euler(0, 0, newAngle);
    }

    public override string ToString()
    {
        return string.Format("Speed: {0}; Turn: {1}", this.Speed, this.MaxTurn);
    }
}

using UnityEngine;

public class Bullet : MonoBehaviour {

	// Same with fire rate, how fast the bullet moves AKA turrent speed
    public float Speed = 1f;
    // Dmage for the bullet, how hard it hits
    public float Damage = 1f;
    public DamageType Type;

    bool IsArmed = true;

	// Use this for initialization
	void Start () {

        rigidbody2D.velocity = gameObject.transform.rotation * (Vector3)Vector2.right * Speed;

	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnCollisionEnter2D(Collision2D other)
    {
        if (!IsArmed)
            return;
            
        IsArmed = false;

        other.gameObject.SendMessage("TakeDamage", new Damage(Damage, Type));


        var otherSmallShipGameObject = other.gameObject.GetComponent<SmallShip>();

        if (otherSmallShipGameObject != null &&  otherSmallShipGameObject.HasShield && !otherSmallShipGameObject.Shield.ShieldDown)
        {
            return; // Dont die we are on a shield!
        }

        gameObject.SendMessage("Death");
    }

    void TakeDamage()
    {
        gameObject.SendMessage("Death");
    }

}

/*
 * Fires bullets, limited by a fire-rate timer and a regenerating ammo pool. Start turns the
 * per-minute settings into per-second values, and Update advances the timer and refills ammo up to
 * MaxAmmo. Fire checks CanFire, then spawns a bullet, copies the damage settings onto it and puts
 * it on the matching bullet layer.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {

    public Bullet BulletSpawned;
	// Maximum fire rate AKA how often can we fire the weapon
    public float ShotsPerMinute = 1f;
    // Damage, i.e how hard will it hurt the player.
    public float Damage = 1f;

    public DamageType DamageType;

    public float MaxAmmo = 100;
    public float CurrentAmmo;
    public float AmmoRegenerationPerMinute;

    public AudioClip[] AudioOnFire;

    private float passedTime;
    private float rof;

    private float ammoRegen;

    public bool CanFire
    {
        get
        {
            // A shot needs a full interval since the last one and ammo above zero, so fractional
            // ammo such as 0.3 still allows a shot.
            return  ((passedTime >= rof) && CurrentAmmo > 0);
        }
    }

	// Use this for initialization
	void Start () {

        // For example, 120 shots per minute gives 0.5 seconds between shots, and 30 ammo per
        // minute regenerates 0.5 per second.
        rof = 60 / ShotsPerMinute;
        passedTime = 0;
        ammoRegen = AmmoRegenerationPerMinute / 60;

        if (CurrentAmmo <= 0)
        {
            CurrentAmmo = MaxAmmo;
        }
	}

    void Update()
    {

        passedTime += Time.deltaTime; // to check if fired
        CurrentAmmo += ammoRegen * Time.deltaTime; // Ammo regeneration

        if (CurrentAmmo > MaxAmmo)
        {
            CurrentAmmo = MaxAmmo;
        } 

    }

    public void Fire()
    {

        if (BulletSpawned == null) // No bullets. What?
        {
            return;
        }

        if (CanFire)
        {
            Bullet newBullet = Instantiate(BulletSpawned, this.gameObject.transform.position, this.gameObject.transform.rotation) as Bullet;
            
            newBullet.Damage = this.Damage;
            newBullet.Type = this.DamageType;
            
            // Bullets fired from the player layer go on the player-bullet layer, and all others go
            // on the enemy-bullet layer.
            newBullet.gameObject.layer = gameObject.layer == BaseBehaviour.PlayerLayer ? 
                BaseBehaviour.PlayerBullets : BaseBehaviour.EnemyBullets;

            CurrentAmmo--; // Decrease ammo
            passedTime = 0; // resets passed time to 0

            if ((AudioOnFire != null) && AudioOnFire.Length > 0 && PlanetController.CurrentController.PlaySoundEffects)
            {
                int audioIndex = Random.Range(0, AudioOnFire.Length) % AudioOnFire.Length;
                AudioSource.PlayClipAtPoint(AudioOnFire[audioIndex], this.gameObject.transform.position);
            }
        }
    }
}

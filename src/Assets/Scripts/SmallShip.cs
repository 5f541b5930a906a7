/*
 * Links a ship's weapons, engine and damage components. Start caches the Health, Armour and Shield
 * components from the same object. Firing a group fires at most one ready weapon, and incoming
 * damage passes through the shield, then the armour, then health. Shield and armour may be
 * missing, but health is used without a check.
 */
using UnityEngine;

public class SmallShip : BaseBehaviour
{
    public Weapon[] MainWeapon;
    public Weapon[] SecondaryWeapon;
    public Engine Engine;

    private bool isAlive = true;


    public Health Health { get; private set; }
    public Armour Armour { get; private set; }
    public Shield Shield { get; private set; }

    public bool HasShield { get { return Shield != null; } }
    public bool HasArmour { get { return Armour != null; } }

    public bool IsAlive { get { return isAlive; } }


    void Start ()
    {
        Health = gameObject.GetComponent<Health>();
        Armour = gameObject.GetComponent<Armour>();
        Shield = gameObject.GetComponent<Shield>();
    }
	
    void Update ()
    {
	
    }

    public void ShootPrimary()
    {
        ShootGroup(MainWeapon);
    }

    public void ShootSecondary()
    {
        ShootGroup(SecondaryWeapon);
    }

    public void ShootGroup(Weapon[] group)
    {
        // Fires only the first weapon whose CanFire is true, so later weapons fire only while
        // earlier ones cannot.
        foreach (Weapon w in group)
        {
            if (w.CanFire)
            {
                w.Fire();
                return;
            }
        }
    }

    public void TakeDamage(Damage damage)
    {
        // Each layer's HandleDamage returns the damage that the next stage receives.
        if (HasShield)
            damage = Shield.HandleDamage(damage);
        if (HasArmour)
            damage = Armour.HandleDamage(damage);
        Health.HandleDamage(damage);
    }

    void Death()
    {
        isAlive = false;
    }
}

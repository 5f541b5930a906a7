using UnityEngine;

public class Shield : MonoBehaviour {

    private const float ANTI_SHIELD_MULTIPLIER = 4f;

    public float MaxShields;
    public float CurrentShields;

    public float ShieldRegeneration;

    // Damage mitigation is how much damage the shield blobs up before giving in
    public float DamageMitigation = 2;
    // Damage Absorbtion is how much of the bullet the shield takes, as a percentage from 0 to 100
    public float DamageAbsorbtion = 50;
    
    // ShieldDown is true if no charge at all in the shield, used for case to check for that
    public bool ShieldDown = false;

	// Use this for initialization
	void Start () {
        absorbMultiplier = DamageAbsorbtion / 100;
	}

    float absorbMultiplier;
	
	// Update is called once per frame
	void Update () {

        Regenerate();
	
	}

    void Regenerate()
    {

        CurrentShields += ShieldRegeneration*Time.deltaTime;

        if (CurrentShields >= MaxShields)
        {
            CurrentShields = MaxShields;

            if (ShieldDown)
                ShieldDown = false;

        }

    }

    public Damage HandleDamage(Damage damageValue)
    {
        if (ShieldDown)
            return damageValue;

        float newDamageValue = damageValue.Amount;

        if (newDamageValue <= DamageMitigation)
        {
            return new Damage(Mitigate(newDamageValue, damageValue.Type), damageValue.Type);
        }
        else if (DamageAbsorbtion > 0)
        {
            return new Damage(Absorb(newDamageValue, damageValue.Type), damageValue.Type);
        }
        else
        {
            return damageValue;
        }

    }

    float Mitigate(float damage, DamageType type)
    {
        return DamageOnShield(damage, type);
    }

    float Absorb(float damage, DamageType type)
    {

        float absorbedDamage = damage * absorbMultiplier;

        float returnedDamage = DamageOnShield(absorbedDamage, type);

        return (damage - absorbedDamage) + returnedDamage;

    }

    float DamageOnShield(float damage, DamageType type)
    {

        float newDamage = damage;

        if (type == DamageType.AntiShield)
            newDamage *= ANTI_SHIELD_MULTIPLIER;

        CurrentShields = CurrentShields - newDamage;

        if (CurrentShields <= 0)
        {

            ShieldDown = true;

            float damageLeftOnShield = (CurrentShields * -1);
            CurrentShields = 0;

            if (type == DamageType.AntiShield)
                return damageLeftOnShield / ANTI_SHIELD_MULTIPLIER;

            return damageLeftOnShield;

        }

        return 0;

    }

}

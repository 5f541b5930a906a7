/*
 * Absorbs damage in stacked armour layers: HandleDamage sends armour-piercing hits to
 * ArmourPiercingDamage, which can strip several layers and return the overflow, and sends other
 * hits to NormalDamage and HitLayer, which absorb them fully.
 */
using UnityEngine;

public class Armour : MonoBehaviour {
	
    public float MaxArmour;
    public float CurrentArmour;

    public float BaseMitigation = 1.0f;

    public int NumberOfLayers = 1;

	// Use this for initialization
	void Start () {

        // A non-positive starting value means the armour starts full.
        if (CurrentArmour <= 0)
        {
            CurrentArmour = MaxArmour;
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public Damage HandleDamage(Damage damageValue)
    {
		if (NumberOfLayers <= 0)
			return damageValue;
		
        if (damageValue.Type == DamageType.ArmourPiercing)
        {
            return ArmourPiercingDamage(damageValue);
        }
        else
        {
            NormalDamage(damageValue);
            return new Damage(0, DamageType.Normal);
        }

    }

    public void NormalDamage(Damage damageValue)
    {
        // Hits at or below BaseMitigation are halved before they reach the layer.
        if (damageValue.Amount <= BaseMitigation)
        {
            HitLayer(damageValue.Amount / 2.0f);
        }
        else
        {
            HitLayer(damageValue.Amount);
        }
    }

    public Damage ArmourPiercingDamage(Damage damageValue)
    {

        CurrentArmour -= damageValue.Amount;

        float damageLeftOnTotalArmour = Mathf.Max(CurrentArmour * -1.0f, 0);

        float damageReturned = 0;

        // With MaxArmour 10, CurrentArmour 3, one layer and 25 damage, the overflow is 22, which
        // removes 2 layers and leaves -1, so 10 plus the remainder 2 returns 12.
        NumberOfLayers -= (int)(damageLeftOnTotalArmour / MaxArmour);

        if (NumberOfLayers < 0)
        {
            damageReturned += ((NumberOfLayers * -1) * MaxArmour);
        }

        damageReturned += damageLeftOnTotalArmour % MaxArmour;

        return new Damage(damageReturned, damageValue.Type);
    }

    public void HitLayer(float damage)
    {
        CurrentArmour -= damage;

        if (CurrentArmour <= 0)
        {
            // A depleted layer is dropped and the next one refills to MaxArmour, and any leftover
            // damage from this hit is discarded.
            NumberOfLayers--;

            if (NumberOfLayers <= 0)
            {
                CurrentArmour = 0;
            }
            else
            {
                CurrentArmour = MaxArmour;
            }
        }

    }

}

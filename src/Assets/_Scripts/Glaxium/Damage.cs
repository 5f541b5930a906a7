/*
 * Value type pairing a damage amount with its DamageType.
 */
using UnityEngine;

public struct Damage {

    public float Amount;
    public DamageType Type;

	public Damage(float amount, DamageType type) {

        this.Amount = amount;
        this.Type = type;

	}

}

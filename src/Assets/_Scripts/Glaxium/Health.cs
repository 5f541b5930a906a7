/*
 * Keeps a hit-point pool. Start fills it to MaxHealth when it starts at zero or below,
 * HandleDamage subtracts and sends Death at zero or below, and Heal adds but caps at MaxHealth.
 */
using UnityEngine;

public class Health : MonoBehaviour {

    public float MaxHealth;
    public float CurrentHealth;

	// Use this for initialization
	void Start () {

        if (CurrentHealth <= 0)
        {
            CurrentHealth = MaxHealth;
        }

	}

    public void HandleDamage(Damage damageValue)
    {

        CurrentHealth -= damageValue.Amount;

        if (CurrentHealth <= 0)
        {
            gameObject.SendMessage("Death");
        }

    }

    public void Heal(float amount)
    {

        CurrentHealth += amount;

        if (CurrentHealth > MaxHealth)
        {
            CurrentHealth = MaxHealth;
        }
    }

}

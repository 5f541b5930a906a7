/*
 * Draws the player's status overlay with the immediate-mode GUI: a hull bar scaled by remaining
 * health, a panel texture, one icon per armour layer and a shield icon while the shield is up.
 * Start looks up the ship by the Player tag, replacing any value assigned to Ship.
 */
using UnityEngine;

public class PlayerUI : MonoBehaviour
{

    public SmallShip Ship;
    public Texture2D Armour, Shield, Hull, TopLeftMenu;

	// Use this for initialization
	void Start ()
    {
        Ship = GameObject.FindGameObjectWithTag("Player").GetComponent<SmallShip>();

    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnGUI()
    {
        int width = Screen.width;
        int height = Screen.height;
        //Called each frame
        float healthPercent = Ship.Health.CurrentHealth / Ship.Health.MaxHealth;

        // Drawn before the panel, so the panel is painted over it; half health gives a
        // 37.5-pixel-wide bar.
        GUI.DrawTexture(new Rect(58, 26, 75*healthPercent, 19), Hull);
        GUI.DrawTexture(new Rect(10, 10, 240, 160), TopLeftMenu);

        //Armour
        int incrementx = 4;
        int incrementy = 2;
        for(int i = 0; i < Ship.Armour.NumberOfLayers; i++)
        {
            // Each extra layer is drawn 4 pixels right and 2 down, so the icons stack diagonally.
            GUI.DrawTexture(new Rect(48 + incrementx * i, 40 + incrementy * i, 32, 32), Armour);
        }

        //Shield
        if(!Ship.Shield.ShieldDown)
            GUI.DrawTexture(new Rect(48, 60 , 32, 32), Shield);

    }
}

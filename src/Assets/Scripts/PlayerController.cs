/*
 * Turns keyboard and mouse input into ship actions every frame, in a fixed order: movement, then
 * facing, then firing. Movement sums a direction from WASD or arrow keys, facing points the ship
 * at the cursor, and the mouse buttons fire the primary and secondary weapon groups. The SmallShip
 * component is fetched once in Start, so it must be on the same object.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private SmallShip ship;

    void Start ()
    {
	ship = gameObject.GetComponent<SmallShip>();

    }
	
    // Update is called once per frame
    void Update ()
    {
        MovementUpdate();
        TargetingUpdate();
        ShootingUpdate();
    }

    void MovementUpdate()
    {
        // Opposite keys cancel out and diagonals add up, e.g. W plus D gives (1,1,0), which is
        // passed on without normalising.
        Vector3 move = Vector2.zero;
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {

            move += Vector3.left;
        }
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {

            move += Vector3.down;
        }
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {

            move += Vector3.right;
        }
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {

            move += Vector3.up;
        }
        ship.Engine.MoveShip(move);
    }

    void TargetingUpdate()
    {
        Vector3 mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Gives the vector from the ship to the cursor in world space.
        Vector3 direction = mousepos - gameObject.transform.position;
        ship.Engine.TurnShip(direction);

    }

    /// <summary>
    /// Handles Shooting Events
    /// </summary>
    void ShootingUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            ship.ShootPrimary();
        }
        // Checked separately from the left button, so holding both fires both groups in one frame.
        if (Input.GetMouseButton(1))
        {
            ship.ShootSecondary();
        }
    }
}

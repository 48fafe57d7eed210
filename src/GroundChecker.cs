/*
 * Sits on a child of the player and keeps the parent PlayerScript's jump state in step with
 * contact: touching ground or a monster makes the player grounded and restores the double jump,
 * and leaving it makes the player airborne.
 */
using UnityEngine;

public class GroundChecker : MonoBehaviour
{
    public PlayerScript player;
    private void Awake()
    {
        player = gameObject.transform.parent.GetComponent<PlayerScript>();
    }
    public void OnTriggerStay2D(Collider2D col)
    {
        // Monsters count as ground, so the player can land on them and jump off them.
        if (col.gameObject.tag == "ground" || col.gameObject.tag == "monster")
        {
            player.isGrounded = true;


            player.isJumping = false;
            player.canDoubleJump = true;
            player.playerJumping.gameObject.SetActive(false);
            player.playerIdle.gameObject.SetActive(true);
        }


    }

    public void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "ground" || col.gameObject.tag == "monster")
        {
            // If another ground collider still overlaps, the next OnTriggerStay2D call sets
            // grounded again.
            player.isGrounded = false;

            player.isJumping = true;
            player.playerJumping.gameObject.SetActive(true);

        }

    }
}

/*
 * Lets PlayerMovement jump again by clearing isJumping when this body touches a Ground-tagged
 * collider.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.transform.tag == "Ground")
        {
            FindObjectOfType<PlayerMovement>().isJumping = false;
        }
    }
}

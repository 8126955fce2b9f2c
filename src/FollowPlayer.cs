/*
 * Eases this object toward the player with a z offset of -3, and leads 1.5 units sideways once a
 * held key has charged. Update ramps speedChange toward ±100 while "a" or "d" is held, gated by
 * changeCooldown, and sets changeDirection at the limits. FixedUpdate reads both to pick the
 * offset and the lerp rate.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Transform player;
    public bool changeDirection;
    public float speedChange;
    public float changeCooldown;
    public float changeCooldownCooldown;
    public float scrollSpeed = 0.01f;

    private void FixedUpdate()
    {
        // The left lead applies only once the charge has reached -100, which Update pairs with
        // changeDirection false. The extra 0.05 makes the lerp close about 5% of the gap per step.
        if(Input.GetKey("a") == true && changeDirection == false && speedChange <= -99f) 
        {
            Vector3 desiredPos = new Vector3(-1.5f, 0, -3);
            transform.position = Vector3.Lerp(transform.position, player.position + desiredPos, 
            scrollSpeed * Time.deltaTime + 0.05f);
        }
        else if(Input.GetKey("d") == true && changeDirection == true && speedChange >= 99f)
        {
            Vector3 desiredPos = new Vector3(1.5f, 0, -3);
            transform.position = Vector3.Lerp(transform.position, player.position + desiredPos, 
            scrollSpeed * Time.deltaTime + 0.05f);
        }
        else
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so with 0.01 and a 0.02 s step
            // the factor is 0.0002 and the neutral follow drifts very slowly.
            Vector3 desiredPos = new Vector3(0, 0, -3);
            transform.position = Vector3.Lerp(transform.position, player.position + desiredPos, 
            scrollSpeed * Time.deltaTime);
        }
    }

    private void Update() 
    {
        if(Input.GetKey("a") == false && Input.GetKey("d") == false)
        {
            speedChange = 0;
            changeCooldown = 0.25f;
        }

        if(speedChange > 99f)
        {
            speedChange = 100;
            changeDirection = true;
            changeCooldown = 0.25f;
        }
        else if(speedChange < -99f)
        {
            speedChange = -100;
            changeDirection = false;
            changeCooldown = 1f;
        }

        // The charge moves 2.5 per frame only while changeCooldown is exactly 0, so going from 0
        // to ±100 takes 40 frames. Quarter steps are exact floats, so these equality checks hold.
        if(Input.GetKey("a") == true && changeCooldown == 0)
        {
            speedChange = speedChange - 2.5f;
        }
        else if(Input.GetKey("d") == true && changeCooldown == 0) 
        {
            speedChange = speedChange + 2.5f;
        }

        if(changeCooldown > 0f)
        {
            changeCooldown = changeCooldown + 0.25f;
            if(changeCooldown == 1.25f || changeCooldown == 0.25f)
            {
                changeCooldownCooldown = changeCooldownCooldown + 0.25f;
                if(changeCooldownCooldown >= 9)
                {
                    changeCooldown = 0f;
                    changeCooldownCooldown = 0f;
                }
            }
            
            if(changeCooldown >= 10)
            {
                changeCooldown = 0;
            }
        }
    }
}

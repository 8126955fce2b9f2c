using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Animator anim;
    public Rigidbody2D rb;

    public int jumpTimer;
    public bool timerBegin;

    public float sideSpeed = 5f;
    public float jumpSpeed = 5f;
    private string moveOption = "Idle";

    public bool isJumping = true; // Checks if you are jumping or not.

    Vector2 jumpOffset;
    Vector2 flipScale1;
    Vector2 flipScale2;

    // Start is called before the first frame update
    void Start()
    {
        // This is built once, so changing jumpSpeed after Start leaves the jump impulse unchanged.
        jumpOffset = new Vector2(0, jumpSpeed);
        flipScale1 = new Vector2(-2, 2);
        flipScale2 = new Vector2(2, 2);
        // This replaces any Animator assigned in the Inspector with the one on this object.
        anim = GetComponent<Animator>();
    }

    private void FixedUpdate()
    {
        float horizontalMove = Input.GetAxis("Horizontal");
        float verticalMove = Input.GetAxis("Vertical"); 
        // In FixedUpdate Time.deltaTime is the fixed step, so with 0.02 each push is 5 * 0.02 =
        // 0.1.
        Vector2 moveTowards = new Vector2(sideSpeed * Time.deltaTime, 0.0f); // Default movement via vector2.
        Vector2 jumpTowards = new Vector2(0.0f, jumpSpeed * Time.deltaTime);
        Vector2 jumpMove = new Vector2(sideSpeed * Time.deltaTime, jumpSpeed * Time.deltaTime);
        Vector2 MoveRight = new Vector2(sideSpeed * Time.deltaTime, -jumpSpeed * Time.deltaTime);

        switch(moveOption) // Options for switching between certain movements.
        {
            case "Left": // This will control the Player going Left. 
                rb.AddForce(-moveTowards); // This will tell rigidbody component to apply force between left and right movement and move the Player.
                anim.Play("PlayerRunMirror");
                break;
            case "Right": // This will control the Player going Right.
                rb.AddForce(moveTowards);
                anim.Play("PlayerRun");
                break;
            case "Jump": // This is so that a Player can jump, whilst going up.
                rb.AddForce(jumpTowards, ForceMode2D.Impulse);
                isJumping = true;
                break; 
        }        
    }

    private void Update()
    {
        MoveOption(); // Executes the MoveOption() function in Update so it can read inputs at 30 frames AND at 60 frames. 
        // After a jump the timer climbs 4 per frame and reaches 100 after 25 frames, then resets
        // and allows jumping again.
        if(jumpTimer <= -100 || jumpTimer >= 100)
        {
            jumpTimer = 0;
            timerBegin = false;
        }

        if(timerBegin == true)
        {
            jumpTimer += 4;
        }
    }

    private void MoveOption()
    {
        if(Input.GetKey("a"))
        {
            moveOption = "Left";
        }
        else if(Input.GetKey("d"))
        {
            moveOption = "Right";
        }
        else
        {
            moveOption = "Idle";
        }

        // A jump needs a Ground contact since the last jump and a finished timer.
        if(Input.GetKey("w") && isJumping == false && jumpTimer == 0)
        {
            rb.AddForce(jumpOffset, ForceMode2D.Impulse);
            isJumping = true;
            timerBegin = true;
        }
    }
}

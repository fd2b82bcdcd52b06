using UnityEngine;

/// <summary>
/// Rolls the ball from the phone's tilt and adds an upward push on each tap.
/// </summary>
public class BallControl : MonoBehaviour {

    public Rigidbody2D body2d; //Rigidbody for ball
    public float speed; //Speed value
    public float jumpForce; //jump value
    private float holdSpeed; //holds speed value
    public float holdJump; //holds jump value
    public float tilt; //tilt direction
    public float showSpeed; //show velocity

    // Start is called before the first frame update
    void Start()
    {
        tilt = 0f; //sets tilt to 0f
        body2d = GetComponent<Rigidbody2D> (); //gets the rigid body
    }

    // Update is called once per frame
    void Update()
    {
        // The speed field is scaled by tilt below and restored at the end of the frame, so the
        // tuned value never compounds between frames.
        holdSpeed = speed; //sets holdspeed to speed

        tilt = Input.acceleration.x; //sets to acceloretar
        holdJump = body2d.velocity.y; //sets jump value to bodys y velocity


        // Clamped to ±0.3, so with speed 10 the push never exceeds 3 either way.
        if (tilt > 0.3) //fixes the phone from giving a strange values to go left or right
        {
            tilt = 0.3f;
        }
        else if (tilt < -0.3)
        {
            tilt = -0.3f;
        }

    
        speed = speed * tilt; //sets speed to be times by tilt value

        // Above 55 units in either direction, a force equal to the opposite of the velocity is
        // added to pull it back.
        if (body2d.velocity.x > 55) //strange bugs sometime values go very high and this puts it back to normal
        {
            body2d.AddForce(new Vector2(-body2d.velocity.x, 0)); //speed will be added to the x(go left right) and y(up and down)
        }
        if (body2d.velocity.x < -55)
        {
            body2d.AddForce(new Vector2(-body2d.velocity.x, 0));
        }

        if (body2d.velocity.y > 55)
        {
            body2d.AddForce(new Vector2(0, -body2d.velocity.y));
        }
        if (body2d.velocity.y < -55)
        {
            body2d.AddForce(new Vector2(0, -body2d.velocity.y));
        }
            

            // Tilt inside ±0.05 adds no force, so a phone held nearly flat leaves the ball alone.
            if (tilt > 0.05)
            {
                body2d.AddForce(new Vector2(speed, 0));
            }
                if(tilt < -0.05)
                {
                    body2d.AddForce(new Vector2(speed, 0));
                }

        if (Input.GetMouseButtonDown(0)) //if tap jump will be added to the y
            {
                body2d.AddForce(new Vector2(0,jumpForce));
            }
                // Runs every frame, including frames where no force was added.
                speed = holdSpeed; //holdspeed returns to speed
                
    }

}

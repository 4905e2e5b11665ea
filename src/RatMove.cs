/*
 * Controls the player character. Update reads the facing direction and the jump press, and
 * FixedUpdate applies horizontal force clamped to maxSpeed and jumps only while grounded. Touching
 * a floor collider allows jumping again and detaches any rope. Touching rope, or rope2 to rope6,
 * enables the joint and connects it to the matching segment. Holding Q enters focus mode, which
 * shows the FocusZone and halts walking and jumping until shortly after Q is released, and a rope7
 * trigger loads the credits scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RatMove : MonoBehaviour
{
    // Start is called before the first frame update
    bool concentraishon;

    public float maxSpeed = 3f;
    public float maxJump = 1f;

    Rigidbody2D rb2d;
    private float speed = 30f;
    /// <summary>
    /// Set to 0 in focus mode and back to 300 by ModoConcentradoOff.
    /// </summary>
    private float jumpPower = 300f;
    public GameObject FocusZone;
    private Animator anim;
    public Joint2D joint;

    /// <summary>
    /// Grounded flag, set on touching the floor and cleared on leaving it.
    /// </summary>
    bool flagJump = true;
    bool jumpPressed;
    public bool atached;

    public AudioSource cadena;
    public AudioSource OndasTelekinesis;

    public Rigidbody2D cuerda2;
    public Rigidbody2D cuerda3;
    public Rigidbody2D cuerda4;
    public Rigidbody2D cuerda5;
    public Rigidbody2D cuerda6;

    void Start()
    {
        this.FocusZone.SetActive(false);
        anim = GetComponent<Animator>();
        rb2d = gameObject.GetComponent<Rigidbody2D>();
        joint.enabled = false;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("floor"))
        {
            // Landing ends any swing, so the joint and the attached state are reset here.
            this.joint.enabled = false;
            atached = false;
            maxSpeed = 3f;
            anim.SetBool("atached", false);
            flagJump = true;
            anim.SetBool("on_floor_jump", true);
        }

        // A plain rope contact keeps the joint's current connected body, while rope2 to rope6
        // reassign it.
        if (col.gameObject.CompareTag("rope"))
        {

            this.joint.enabled = true;
            anim.SetBool("atached", true);
            atached = true;

            cadena.Play();
            // Swinging raises the speed cap from 3 to 7, and letting go (Space or landing) brings
            // it back to 3.
            maxSpeed = 7f;
        }
        if (col.gameObject.CompareTag("rope2"))
        {

            this.joint.enabled = true;

            // Each numbered rope tag points the joint at its own segment body, so cuerda2 to
            // cuerda6 must be assigned in the inspector.
            joint.connectedBody = cuerda2;

            anim.SetBool("atached", true);
            atached = true;
            cadena.Play();
            maxSpeed = 7f;

        }
        if (col.gameObject.CompareTag("rope3"))
        {
            
            this.joint.enabled = true;

            joint.connectedBody = cuerda3;

            anim.SetBool("atached", true);
            atached = true;

            cadena.Play();
            maxSpeed = 7f;

        }
        if (col.gameObject.CompareTag("rope4"))
        {
           
            this.joint.enabled = true;

            joint.connectedBody = cuerda4;

            anim.SetBool("atached", true);
            atached = true;
            cadena.Play();
            maxSpeed = 7f;
        }
        if (col.gameObject.CompareTag("rope5"))
        {
            
            this.joint.enabled = true;

            joint.connectedBody = cuerda5;

            anim.SetBool("atached", true);
            atached = true;
            cadena.Play();
            maxSpeed = 7f;
        }
        if (col.gameObject.CompareTag("rope6"))
        {
            
            this.joint.enabled = true;

            joint.connectedBody = cuerda6;

            anim.SetBool("atached", true);
            atached = true;

            cadena.Play();
            maxSpeed = 7f;

        }
        if (col.gameObject.CompareTag("rope7"))
        {
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("rope7"))
        {

            SceneManager.LoadScene("Credits");
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("floor"))
        {

            // Leaving any floor collider clears the grounded flag, so no jump can start in
            // mid-air.
            flagJump = false;
            anim.SetBool("on_floor_jump", false);
        }
    }

    void Update()
    {

        if (Input.GetAxis("Horizontal") < -0.01f)
        {
            GetComponent<SpriteRenderer>().flipX = true;
        }

        if (Input.GetAxis("Horizontal") > 0.01f)
        {
            GetComponent<SpriteRenderer>().flipX = false;
        }

        // A press is read here, as FixedUpdate misses it on a frame with no physics step.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            jumpPressed = true;
        }
    }

    void FixedUpdate()
    {

        // The release runs before the movement step, so MovimientoRat in the same step already
        // sees atached as false.
        if (Input.GetKey(KeyCode.Space) && atached)
        {
            joint.enabled = false;
            maxSpeed = 3f;
            anim.SetBool("atached", false);
            atached = false;
            cadena.Stop();
        }

        // In focus mode no walking force or jump is applied.
        if (!concentraishon)
        {
            MovimientoRat();
        }

        if (Input.GetKey(KeyCode.Q))
        {   
            ModoConcentradoOn();
            anim.SetBool("focus", true);
            // Play restarts the clip, so it is only started when not already playing.
            if (!OndasTelekinesis.isPlaying)
            {
                OndasTelekinesis.Play();
            }

        }
        else
        {
            // Each physics step without Q starts another delayed restore, and each one hides
            // FocusZone and sets jump power back to 300 after 0.2 seconds.
            StartCoroutine(ModoConcentradoOff());
            anim.SetBool("focus",false);
            OndasTelekinesis.Stop();
        }

        // A press counts for the next physics step only.
        jumpPressed = false;
    }

    void MovimientoRat()
    {
        float move = Input.GetAxisRaw("Horizontal");

        // GetAxisRaw is zero when no direction is held, so force is added only while a direction
        // is held.
        if (move != 0)
        {


            rb2d.AddForce(Vector2.right * speed * move);
            // Example: with maxSpeed 3, a velocity.x of 3.4 after the push is clamped to 3, and
            // the vertical speed is kept.
            if (rb2d.velocity.x > maxSpeed)
            {
                rb2d.velocity = new Vector2(maxSpeed, rb2d.velocity.y);
            }
            if (rb2d.velocity.x < -maxSpeed)
            {
                rb2d.velocity = new Vector2(-maxSpeed, rb2d.velocity.y);
            }
            anim.SetBool("walk", true);
        }

        else if (!atached) // El personaje debe de estar libre
        {

            // The sudden stop on release applies only off the rope, so a swing keeps its
            // horizontal motion.
            rb2d.velocity = new Vector2(0, rb2d.velocity.y);
            anim.SetBool("walk", false);
        }


        if (jumpPressed && flagJump == true)
        {
            // Example: the 300 upward force can push velocity.y above maxJump, and with maxJump 1
            // it is clamped to 1.
            rb2d.AddForce(Vector2.up * jumpPower);
            if (rb2d.velocity.y > maxJump)
            {
                rb2d.velocity = new Vector2(rb2d.velocity.x, maxJump);
            }
            anim.SetTrigger("jump");
        }

    }


    void ModoConcentradoOn()
    {
        concentraishon = true;

        this.FocusZone.SetActive(true);

        jumpPower = 0;

    }

    IEnumerator ModoConcentradoOff()
    {
        yield return new WaitForSeconds(0.2f);

        this.FocusZone.SetActive(false);
        jumpPower = 300;
        concentraishon = false;
    }

}

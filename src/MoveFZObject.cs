/*
 * Lets a box or a screw be controlled while it is selected. FocusZone sets the Active flag by
 * calling MoveBox and StopBox. On each frame an active object is tinted yellow and reacts to keys:
 * E and R push a Box left or right, and T hides a Tornillo. Releasing Q clears the flag, and an
 * inactive object is drawn white.
 */
using UnityEngine;

public class MoveFZObject : MonoBehaviour
{
    public float maxSpeed = 3f;

    /// <summary>
    /// Force added on every frame that E or R is held.
    /// </summary>
    private float speed = 20f;
    private bool Active;

    private Rigidbody2D box2d;
    private SpriteRenderer m_SpriteRender;

   public AudioSource OndasTelekinesis;
   public AudioSource arrastre;




    // Start is called before the first frame update
    void Start()
    {
        box2d = gameObject.GetComponent<Rigidbody2D>();
        m_SpriteRender = gameObject.GetComponent<SpriteRenderer>();


    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Q))
        {
            Debug.Log("Ya no me puedo mover");
            Active = false;
        }

        if (Active)
        {
            m_SpriteRender.color = new Color(0.79f, 0.81f, 0.34f, 1f);//Amarillo

            if (box2d.CompareTag("Box"))
            {
                if (Input.GetKey(KeyCode.E))
                {
                    box2d.AddForce(Vector2.left * speed);
                }

                if (Input.GetKey(KeyCode.R))
                {
                    box2d.AddForce(Vector2.right * speed);
                }
            }
            else if(box2d.CompareTag("Tornillo")){
                if (Input.GetKey(KeyCode.T))
                {
                    // The colour is reset before the object is hidden, so the screw is white if it
                    // is enabled again; DeathZone does the same on respawn.
                    m_SpriteRender.color = new Color(1f, 1f, 1f, 1f);
                    gameObject.SetActive(false);
                }
            }
        }
        else
        {
            m_SpriteRender.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public void MoveBox()
    {
        if (!Active)
        {
            Active = true;
        }
    }

    public void StopBox()
    {
        if (Active)
        {
            Active = false;

        }

    }
}

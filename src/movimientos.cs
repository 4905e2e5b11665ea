using UnityEngine;


/// <summary>
/// Only sets Animator parameters from raw keys and applies no movement. The Animator needs "walk",
/// "jump" and "focus" parameters.
/// </summary>
public class movimientos : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            anim.SetBool("walk", true);
        }
        else
        {
            anim.SetBool("walk", false);
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            anim.SetTrigger("jump");
        }

        if (Input.GetKey(KeyCode.Q))
        {
            anim.SetBool("focus", true);
        }
        else
        {
            anim.SetBool("focus", false);
        }
        
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// When the player enters this trigger, it plays the victory animation and makes the player's body
/// kinematic so gravity and forces no longer move it. The Comic scene loads three seconds later.
/// </summary>
public class Win : MonoBehaviour
{
    Animator anim;

    public GameObject player;
    Rigidbody2D rb2d;

    // Start is called before the first frame update
    void Start()
    {
        anim = player.GetComponent<Animator>();
        rb2d = player.GetComponent<Rigidbody2D>();

    }


    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            anim.SetBool("victory", true);
            rb2d.bodyType= RigidbodyType2D.Kinematic;

            // The delay leaves time for the victory animation to play before the scene changes.
            Invoke("ChangeScene", 3f);
        }
    }

    void ChangeScene()
    {
        SceneManager.LoadScene("Comic");
        Debug.Log("Victoria");
    }

}

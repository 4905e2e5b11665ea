using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveLevel1_1 : MonoBehaviour
{
    public GameObject player;
    Rigidbody2D rb2d;


    // Start is called before the first frame update
    void Start()
    {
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
           
            // A kinematic body ignores gravity and forces, so the player stays put until the scene
            // switches.
            rb2d.bodyType= RigidbodyType2D.Kinematic;

            ChangeScene();
        }
    }

    void ChangeScene()
    {
        SceneManager.LoadScene("Level1_1");// Se posiciona en otra escena

    }


}

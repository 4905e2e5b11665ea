using UnityEngine;
using UnityEngine.SceneManagement;

public class Dead : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// Solid contact and trigger overlap both reload Level1_1, so this works whether or not the
    /// collider is a trigger.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col) {//Llamar otra escena metiendo a la escena en el proyecto y poniendo el nombre
        if(col.gameObject.CompareTag("Player")){
            SceneManager.LoadScene("Level1_1");// Carga una nueva escena
        }
    }

    void OnTriggerEnter2D(Collider2D col) {
           if(col.gameObject.CompareTag("Player")){
            SceneManager.LoadScene("Level1_1"); // Carga una nueva escena
        }
    }
     
}

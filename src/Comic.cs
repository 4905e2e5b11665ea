using UnityEngine;
using UnityEngine.SceneManagement;

public class Comic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame queues another call, and the first one loads Level1 17 seconds after the
        // scene starts.
        Invoke("ComicStart", 17f);
    }
    
     void ComicStart()
    {
        SceneManager.LoadScene("Level1");
    }
}

/*
 * Resets the level when the player falls into this trigger: a splash plays, and two seconds later
 * the player, the screw object and the box are moved back to fixed positions.
 */
using UnityEngine;

public class DeathZone : MonoBehaviour
{
    public GameObject GameOverScreen;

    public GameObject player;
    public GameObject tornillo;
    public GameObject cajita;
    public AudioSource splash;

    // Start is called before the first frame update
    void Start()
    {

        GameOverScreen.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            splash.Play();
            Invoke("Respawn",2f);
        }
    }

    void Respawn()
    {
        player.transform.position = new Vector3(-8.39f,-0.474f,0);
        // The screw is turned white and enabled again, undoing the yellow tint and the hiding that
        // MoveFZObject applies.
        tornillo.GetComponent<SpriteRenderer>().color= new Color(1f,1f,1f,1f);
        tornillo.SetActive(true);
        cajita.transform.position = new Vector3(7.602f,-0.72f,0);
    }
}

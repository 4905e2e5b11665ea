using UnityEngine;

/// <summary>
/// Holds five rope bodies as Inspector references and has no behaviour of its own.
/// </summary>
public class Cambiarcuerda : MonoBehaviour

{
    public Rigidbody2D cuerda1;
    public Rigidbody2D cuerda2;
    public Rigidbody2D cuerda3;
    public Rigidbody2D cuerda4;
    public Rigidbody2D cuerda5;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Tracks the Box- and Tornillo-tagged objects inside this trigger and lets one of them at a time
 * be moved. Tab cycles a one-based selection index through the list. On every frame each listed
 * object is stopped before the selected one is activated through MoveFZObject. Releasing Q empties
 * the list, and objects that leave the zone are removed and stopped. Every tracked object needs a
 * MoveFZObject component.
 */
using System.Collections.Generic;
using UnityEngine;

public class FocusZone : MonoBehaviour
{

    // Start is called before the first frame update
    int contCollider;

    public List<GameObject> TriggerList = new List<GameObject>();

    /// <summary>
    /// One-based index into TriggerList, so 1 selects the first entry.
    /// </summary>
    int contButton = 1;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        contCollider = TriggerList.Count;

        if (Input.GetKeyUp(KeyCode.Q))
        {
            TriggerList.Clear();
            contCollider = TriggerList.Count;
            contButton = 1;

        }
        if (Input.GetKeyDown(KeyCode.Tab))
        {

            contButton = contButton + 1;
            Debug.Log("tab");

            // With three objects, Tab moves contButton from 1 to 2 to 3 to 4, and 4 wraps back to
            // 1.
            if (contButton > contCollider)
            {
                contButton = 1;
            }
        }


        if (contCollider != 0)
        {


            // Stopping every listed object before activating one leaves only the selected entry
            // active.
            foreach (GameObject obj in TriggerList)
            {

                var found = GameObject.Find(obj.name);

                if (found != null)
                {
                    obj.GetComponent<MoveFZObject>().StopBox();
                }
            }


            var selected = GameObject.Find(TriggerList[contButton - 1].name);

            Debug.Log(contCollider);
            Debug.Log(contButton - 1);


            if (selected != null)
            {
                TriggerList[contButton - 1].GetComponent<MoveFZObject>().MoveBox();
            }
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {


        if (col.gameObject.CompareTag("Box") || col.gameObject.CompareTag("Tornillo"))
        {
            Debug.Log(col.gameObject.tag);

            // The Contains check makes each object appear in the list at most once.
            if (!TriggerList.Contains(col.gameObject))
            {
                TriggerList.Add(col.gameObject);
            }

        }

    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Box") || col.gameObject.CompareTag("Tornillo"))
        {
            if (TriggerList.Contains(col.gameObject))
            {
                TriggerList.Remove(col.gameObject);
                col.gameObject.GetComponent<MoveFZObject>().StopBox();

                // Keeps the selection within the shorter list, wrapping as Tab does.
                if (contButton > TriggerList.Count)
                {
                    contButton = 1;
                }
            }

        }
    }
}

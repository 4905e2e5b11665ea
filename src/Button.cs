/*
 * Runs a main menu that loads the tutorial, credits and home scenes and switches between the
 * button panel and a controls panel with a back button. ShowControls and BackMenu switch the same
 * five objects in opposite directions, so all five fields must be assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button : MonoBehaviour
{
    public GameObject Controls;
    public GameObject BackButton;
    public GameObject StartButton;
    public GameObject CreditButton;
    public GameObject ControlButton;

    // Start is called before the first frame update
    void Start()
    {
        // The back button starts hidden because the menu opens on the button panel.
        BackButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartGameScene()
    {
        SceneManager.LoadScene("Tutorial");

    }
    public void StartCreditScene()
    {
        SceneManager.LoadScene("Credits");

    }

    public void BackMenu()
    {
        Controls.SetActive(false);
        BackButton.SetActive(false);
        StartButton.SetActive(true);
        CreditButton.SetActive(true);
        ControlButton.SetActive(true);

    }

    public void ShowControls()
    {
        StartButton.SetActive(false);
        CreditButton.SetActive(false);
        ControlButton.SetActive(false);
        Controls.SetActive(true);
        BackButton.SetActive(true);

    }

    /// <summary>
    /// Unlike BackMenu, this leaves Controls and ControlButton in whatever state they are in.
    /// </summary>
    public void Back()
    {
        BackButton.SetActive(false);
        StartButton.SetActive(true);
        CreditButton.SetActive(true);
    }
    public void BackHome()
    {
        SceneManager.LoadScene("Inicio");
    }
}

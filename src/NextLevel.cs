using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads Level1 when the animator leaves the state this behaviour is attached to.
/// </summary>
public class NextLevel : StateMachineBehaviour
{
   override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        SceneManager.LoadScene("Level1");
        Debug.Log("Victoria");
    }
}

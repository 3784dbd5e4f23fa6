/*
 * Sends players whose saved data is not new straight to a stored scene; otherwise the screen
 * starts with its next button hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class AlegePersonajulScript : MonoBehaviour
{
    public GameObject nextButton;
    public string gameIsCurrentGameScene;

    void Start()
    {
        // Only a null scene name is skipped here.
        if (GameControl.instance.data.isNew == false)
        {
            if (gameIsCurrentGameScene != null)
            {
                SceneManager.LoadScene(gameIsCurrentGameScene);
            }
        }

        if(nextButton != null)
        {
            nextButton.SetActive(false);
        }
    }
}

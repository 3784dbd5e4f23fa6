/*
 * Hides the assigned next button as soon as the scene starts.
 */
using UnityEngine;

public class AlegeNivelulScript : MonoBehaviour
{
    public GameObject nextButton;

    void Start()
    {
        if (nextButton != null)
        {
            nextButton.SetActive(false);
        }
    }

}

using UnityEngine;

public class AtelierPuzzleScript : MonoBehaviour {
    // Use this for initialization
    void Start () {
        // Applies the current material to the model through the shared helper.
        UtilityScripts.LoadMaterialOnModel();
    }
}

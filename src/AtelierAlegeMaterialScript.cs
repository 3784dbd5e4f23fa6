/*
 * On Start, fills the three material choice images named "Material 1" to "Material 3" with sprites
 * named after the current model; for example, model "M2" loads "m2-material-1" to "m2-material-3".
 * Missing objects or images are skipped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtelierAlegeMaterialScript : MonoBehaviour {

    // Use this for initialization
    void Start () {
        LoadMaterials();
	}
	
	public void LoadMaterials()
    {
        GameData gd = GameControl.instance.data;
        string model = gd.CurrentThing.Model.ToLower();
        for (int m = 1; m <= 3; m++)
        {
            GameObject mat = GameObject.Find("Material " + m);
            if (mat != null)
            {
                UnityEngine.UI.Image imgMat = mat.GetComponent<UnityEngine.UI.Image>();
                if (imgMat != null)
                {
                    imgMat.sprite = UtilityScripts.LoadSprite(model + "-material-" + m);
                }
            }
        }
    }
}

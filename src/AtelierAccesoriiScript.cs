/*
 * Paints the scene object named Shape with one sprite chosen from the current thing's model and
 * material. Start calls LoadMaterial once, and every direct child whose name starts with "part-"
 * and has an Image gets that sprite. The sprite's key is resolved through ResourceDB and then
 * loaded from Resources; an unknown key is only logged.
 */
using UnityEngine;

public class AtelierAccesoriiScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        LoadMaterial();
	}
	
	//load sprite accesorii
	private void LoadMaterial()
    {
        GameObject shape = GameObject.Find("Shape");
        if (shape != null)
        {
            // Key example: model "M1" with material "Red Wool" gives "m1-red-wool"; both parts are
            // lowercased, but only spaces in the material become dashes.
            string matString = string.Format("{0}-{1}", GameControl.instance.data.CurrentThing.Model.ToLower(), GameControl.instance.data.CurrentThing.Material.ToLower().Replace(' ', '-'));
            var rsc = ResourceDB.GetAsset(matString, null);
            if (rsc != null)
            {
                Sprite mat = Resources.Load<Sprite>(rsc.ResourcesPath);
                foreach (Transform child in shape.transform)
                {
                    if (child.name.StartsWith("part-"))
                    {
                        UnityEngine.UI.Image img = child.GetComponent<UnityEngine.UI.Image>();
                        if (img != null)
                        {
                            // overrideSprite changes what is drawn while leaving the Image's
                            // assigned sprite untouched.
                            img.overrideSprite = mat;
                        }
                    }
                }
            }
            else
            {
                Debug.LogError("Material not found: " + matString);
            }
        }
    }
}

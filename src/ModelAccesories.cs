/*
 * Shows the current thing's shape using a sprite chosen from its model and material.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccessoryPart
{
    public int index;
    public bool placed;
    public GameObject gameObject;
    public RectTransform transform;
    public Vector3 posFinal;
    public Vector3 posTable;
    public Vector2 sizeDelta;
}

public class ModelAccesories : MonoBehaviour
{

    public GameObject table;
    public GameObject accessories;

    void Start()
    {
        if (GameControl.instance.data.CurrentThing != null) {
            Transform shapeTransform = transform.Find("Shape");
            if (shapeTransform != null)
            {
                Image shapeImg = shapeTransform.GetComponent<Image>();
                if(shapeImg != null)
                {                    
                    string material = GameControl.instance.data.CurrentThing.Material;
                    // The sprite name is the lowercased model, a dash and the material's last
                    // character; for example, model "Car" with material "wood2" gives "car-2".
                    // Material must be non-empty or Substring throws.
                    string lastCharacter = material.Substring(material.Length - 1);
                    var sprite = UtilityScripts.LoadSprite(GameControl.instance.data.CurrentThing.Model.ToLower() + "-" + lastCharacter);
                    // When no sprite is found, the original image is kept.
                    if (sprite != null)
                    {
                        shapeImg.overrideSprite = sprite;
                    }
                }
            }
        }
    }
}

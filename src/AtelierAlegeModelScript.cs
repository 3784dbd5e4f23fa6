/*
 * On Start, shows for each of three models the two consumable amounts needed for the player's
 * gender, colored by whether the stored totals cover them. It then resets the current thing to a
 * new Thing, so the next choices start from an empty object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic; //List

public class AtelierAlegeModelScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
        UpdateConsumabile();
        InitializeThing();
    }

    //curata toate modificarile pentru All Things
    private void InitializeThing()
    {
        // Replaces whatever thing was being built; it runs after UpdateConsumabile, which does not
        // read CurrentThing.
        GameControl.instance.data.CurrentThing = new Thing();
    }
    
    //after saving (the value of consumabil), after changing gender the value of consumabil too
    private void UpdateConsumabile()
    {
        if(GameControl.instance.data != null)
        {
            // Index 0 for a girl and 1 otherwise; it picks the row of GameConfig.Necesar.
            int gender = UtilityScripts.IsGirl() ? 0 : 1;
            //necesar consumabil
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // The loops are zero-based but the object names are one-based: i=0, j=1 looks
                    // up "Model1Consumabil2Valoare".
                    GameObject consumabilValoare = GameObject.Find(string.Format("Model{0}Consumabil{1}Valoare", i + 1, j + 1));
                    if (consumabilValoare != null)
                    {
                        Text txtValue = consumabilValoare.GetComponent<Text>();
                        if (txtValue != null)
                        {
                            int need = GameConfig.Necesar[gender].Model[i].Consumabil[j];
                            // A missing TotalConsumabil array, or one with no entry j, counts as
                            // not enough, so the amount is shown in the unavailable color instead
                            // of throwing. Equal amounts count as available.
                            if (GameControl.instance.data.TotalConsumabil != null && GameControl.instance.data.TotalConsumabil.Length > j && need <= GameControl.instance.data.TotalConsumabil[j])
                            {
                                txtValue.color = GameConfig.NecesarConsumabilColorDisponibil;
                            }
                            else
                            {
                                txtValue.color = GameConfig.NecesarConsumabilColorIndisponibil;
                            }
                            txtValue.text = need.ToString();
                        }
                    }
                }
            }
        }
    }
}

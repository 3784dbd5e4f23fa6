/*
 * Back clears the pending purchase held in MagazinScript's static fields before returning to the
 * shop. Continue keeps it, so MagazinScript.Start sees a positive AccessoryNumber and applies the
 * purchase.
 */
using UnityEngine;

public class MagazinPOSScript : MonoBehaviour 
{	
	public GameObject NextButton;

	public void Start()
	{
		if (NextButton != null)
		{
			NextButton.SetActive(false);
		}

		UtilityScripts.PlaySound("15 trage cardul", true);
	}
	
	public void Back()
	{
		MagazinScript.AccessoryNumber = 0;
		MagazinScript.Units = 0;
		MagazinScript.UnitPrice = 0;
        UtilityScripts.staticChangeScene("Magazin");
	}
	
	public void Continue()
	{
        UtilityScripts.staticChangeScene("Magazin");
	}
}

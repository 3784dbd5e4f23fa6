/*
 * On Start, shows the player's credit from GameControl data as an amount in lei, an interest
 * percentage and a term in months, then plays a voice clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class BancaAccesareCreditScript : MonoBehaviour {
	public GameObject MessageWindow;
	public GameObject Suma;
	public GameObject Dobanda;
	public GameObject Perioada;


    // Use this for initialization
    void Start () {
        UpdateScreen();
        UtilityScripts.PlaySound("21 ai accesat un credit", false, null);
    }
	
	private void UpdateScreen()
	{
		if (Suma != null)
        {
			Suma.GetComponent<Text>().text = UtilityScripts.Format(GameControl.instance.data.Credit.amount) + " Lei";
        }
		if (Dobanda != null)
		{
			// Interest is stored as a fraction and multiplied by 100, so 0.05 is shown as 5
			// followed by %.
			Dobanda.GetComponent<Text>().text =  UtilityScripts.Format(GameControl.instance.data.Credit.interest * 100) + " %";
        }
		if (Perioada != null)
		{
            Perioada.GetComponent<Text>().text = GameControl.instance.data.Credit.months.ToString() + " luni";
        }
    }
}

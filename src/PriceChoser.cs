/*
 * Handlers for price buttons: both log the clicked object, and the lei handler also reads the
 * button's Text and splits it on spaces.
 */
using UnityEngine;
using UnityEngine.UI;

public class PriceChoser : MonoBehaviour
{
	public GameObject buttonNext;

	// Use this for initialization
	void Start () {
	
	}
	
	public void SetPriceRON(GameObject btn)
	{
		Debug.Log (btn.ToString());
		
		UnityEngine.UI.Text txt = btn.GetComponent<UnityEngine.UI.Text>();
		if (txt != null)
		{
			string[] itemText = txt.text.Split(' ');
			if (itemText.Length == 2)
			{

			}
		}
	}

	public void SetPriceEUR(GameObject btn)
	{
		Debug.Log (btn.ToString());
	}


}

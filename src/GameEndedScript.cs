/*
 * Fills the end-of-game summary panels from GameControl.instance when the scene starts, then
 * offers two ways on. StartNewGame resets everything and opens character selection. ContinueGame
 * keeps the progress, sets Luni back to 0, clears GameCompleted and returns to the "Harta" scene.
 * Both save before changing scene.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameEndedScript : MonoBehaviour
{	
	/// <summary>
	/// Every panel field is optional, and Start skips any that is left unassigned in the Inspector.
	/// </summary>
	public GameObject ContRONSuma;
	public GameObject ContEUR;
	public GameObject ContEURSuma;
	public GameObject DepozitSuma;
	public GameObject ProduseSuma;
	public GameObject ExercitiiCorecteSuma;
	public GameObject ExercitiiGresiteSuma;

	void Start()
	{
        if(ContRONSuma != null)
        {
            Account accountRON = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
            // Shows the soldFinal of the newest record, so the current RON account needs at least
            // one record by the time this scene opens.
            ContRONSuma.GetComponent<Text>().text = UtilityScripts.Format(accountRON.records[accountRON.records.Count - 1].soldFinal) + "Lei";
        }

        // The EUR total appears only when the data is complex. Otherwise both its label and its
        // value are hidden.
        if (GameControl.instance.data.IsComplex())
        {
            if (ContEURSuma != null)
            {
                Account accountEUR = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.EUR);
                ContEURSuma.GetComponent<Text>().text = UtilityScripts.Format(accountEUR.records[accountEUR.records.Count - 1].soldFinal) + "EUR";
            }
        }
        else
        {
            if (ContEUR != null)
                ContEUR.SetActive(false);
            if (ContEURSuma != null)
                ContEURSuma.SetActive(false);
        }

        if (DepozitSuma != null)
        {
            Account depozit = GameControl.instance.GetAccount(Account.AccountType.Economii, Account.CurrencyType.RON);
            // A missing savings account shows 0. Otherwise the deposit amount is shown with its
            // interest percentage added on top.
            DepozitSuma.GetComponent<Text>().text = UtilityScripts.Format((depozit != null) ? depozit.amount * (1 + depozit.interest/100) : 0) + "Lei";
        }

        if (ProduseSuma != null)
        {
            ProduseSuma.GetComponent<Text>().text = GameControl.instance.data.ProductsSold.Count.ToString();
        }

        if (ExercitiiCorecteSuma != null)
        {
            ExercitiiCorecteSuma.GetComponent<Text>().text = GameControl.instance.data.ExercitiiCorecte.ToString();
        }

        if (ExercitiiGresiteSuma != null)
        {
            ExercitiiGresiteSuma.GetComponent<Text>().text = GameControl.instance.data.ExercitiiGresite.ToString();
        }
	}

	public void StartNewGame()
	{
        GameControl.instance.ResetGame();
        // Saving before the scene change makes the reset state the one that the next load finds.
        GameControl.instance.Save();
        UtilityScripts.staticChangeScene("Alege Personajul");
	}

	public void ContinueGame()
	{
        // Only Luni and GameCompleted are reset, so money, accounts and sold products carry over
        // into the continued game.
        GameControl.instance.data.Luni = 0;
        GameControl.instance.data.GameCompleted = false;
        GameControl.instance.Save();
        SceneManager.LoadScene("Harta", LoadSceneMode.Single);
	}
}

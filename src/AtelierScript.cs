/*
 * Drives the workshop screen. On Start it asks for rent when unpaid, darkens the sewing machine
 * and tool set images until they are bought, and shows sales totals per model in lei and euro.
 * Paying rent or buying an item subtracts from the lei balance Bani, records the cost on the
 * current lei account, and saves. Popups come from the MessageWindow prefab, and follow-up actions
 * run as its continue handlers, so they happen only after the player dismisses the message.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;

public class AtelierScript : MonoBehaviour {

	/// <summary>
	/// Prefab for every popup; when it is null no popup appears, and on the rent path no handler is
	/// wired, so rent is never paid that visit.
	/// </summary>
	public GameObject MessageWindow;
	public GameObject SweingMachine;
	public GameObject ToolSet;
	/// <summary>
	/// Used for scene changes; when null, clicks on owned items and the not-enough-money path do
	/// nothing.
	/// </summary>
	public UtilityScripts utilityScripts;
	
	/// <summary>
	/// Targets for per-model lei totals; each must carry a Text, because ShowDetaliiVanzarePanel
	/// writes to them directly.
	/// </summary>
	public GameObject TotalModel1Valoare;
	public GameObject TotalModel2Valoare;
	public GameObject TotalModel3Valoare;
	public GameObject TotalText;

	/// <summary>
	/// Euro counterparts of the lei total fields above.
	/// </summary>
	public GameObject TotalModel1ValoareEUR;
	public GameObject TotalModel2ValoareEUR;
	public GameObject TotalModel3ValoareEUR;
	public GameObject TotalTextEUR;

    public void Start()
    {
        // Runs on every visit until RentPayed sets isRentPaid.
        if (!GameControl.instance.data.isRentPaid)
        {
            ShowRentMessage();
        }

        if (!GameControl.instance.data.isSewingMachineBought && SweingMachine != null)
        {
            Image maImg = SweingMachine.GetComponent<Image>();
            if (maImg != null)
            {
                // Black marks an item not yet bought; buying it sets the color back to white.
                maImg.color = Color.black;
            }
        }

        if (!GameControl.instance.data.isToolSetBought && ToolSet != null)
        {
            Image maImg = ToolSet.GetComponent<Image>();
            if (maImg != null)
            {
                maImg.color = Color.black;
            }
        }

        ShowDetaliiVanzarePanel();
    }

    public void ShowDetaliiVanzarePanel()
    {
        if(GameControl.instance.data == null)
        {
            return;
        }
        List<Thing> listOfComanda = GameControl.instance.data.ProductsSold;

        decimal totalRON = 0;
        decimal totalModel1RON = 0;
        decimal totalModel2RON = 0;
        decimal totalModel3RON = 0;

        // Groups lei sales by Model name into name, count as text, and summed price. Girl and boy
        // names of the same model add to the same column: two girl Model1 sales at 50 and one boy
        // Model1 sale at 40 give totalModel1RON 140. A model name matching none of the six config
        // names is left out of every total.
        var result = listOfComanda.Where(cl => cl.isRON == true).GroupBy(l => l.Model).Select(cl => new SaleSummary<string, string, decimal>(cl.First().Model, cl.Count().ToString(), cl.Sum(c => c.price))).ToList();
        foreach(SaleSummary<string,string,decimal> item in result)
        {
            if(item.ProductName == GameConfig.FataModel1 || item.ProductName == GameConfig.BaiatModel1)
            {
                totalModel1RON += item.Price;
                totalRON += item.Price;
            }
            if (item.ProductName == GameConfig.FataModel2 || item.ProductName == GameConfig.BaiatModel2)
            {
                totalModel2RON += item.Price;
                totalRON += item.Price;
            }
            if (item.ProductName == GameConfig.FataModel3 || item.ProductName == GameConfig.BaiatModel3)
            {
                totalModel3RON += item.Price;
                totalRON += item.Price;
            }
        }

        TotalModel1Valoare.GetComponent<UnityEngine.UI.Text>().text = UtilityScripts.Format(totalModel1RON);
        TotalModel2Valoare.GetComponent<UnityEngine.UI.Text>().text = UtilityScripts.Format(totalModel2RON);
        TotalModel3Valoare.GetComponent<UnityEngine.UI.Text>().text = UtilityScripts.Format(totalModel3RON);
        // Only the grand totals carry a currency suffix; per-model values are bare numbers.
        TotalText.GetComponent<UnityEngine.UI.Text>().text = string.Format("{0} Lei", UtilityScripts.Format(totalRON));


        decimal totalEUR = 0;
        decimal totalModel1EUR = 0;
        decimal totalModel2EUR = 0;
        decimal totalModel3EUR = 0;

        // Same aggregation for sales whose isRON is false, which are shown as euro.
        var resultEUR = listOfComanda.Where(cl => cl.isRON == false).GroupBy(l => l.Model).Select(cl => new SaleSummary<string, string, decimal>(cl.First().Model, cl.Count().ToString(), cl.Sum(c => c.price))).ToList();
        foreach (SaleSummary<string, string, decimal> item in resultEUR)
        {
            if (item.ProductName == GameConfig.FataModel1 || item.ProductName == GameConfig.BaiatModel1)
            {
                totalModel1EUR += item.Price;
                totalEUR += item.Price;
            }
            if (item.ProductName == GameConfig.FataModel2 || item.ProductName == GameConfig.BaiatModel2)
            {
                totalModel2EUR += item.Price;
                totalEUR += item.Price;
            }
            if (item.ProductName == GameConfig.FataModel3 || item.ProductName == GameConfig.BaiatModel3)
            {
                totalModel3EUR += item.Price;
                totalEUR += item.Price;
            }
        }

        TotalModel1ValoareEUR.GetComponent<UnityEngine.UI.Text>().text = UtilityScripts.Format(totalModel1EUR);
        TotalModel2ValoareEUR.GetComponent<UnityEngine.UI.Text>().text = UtilityScripts.Format(totalModel2EUR);
        TotalModel3ValoareEUR.GetComponent<UnityEngine.UI.Text>().text = UtilityScripts.Format(totalModel3EUR);
        TotalTextEUR.GetComponent<UnityEngine.UI.Text>().text = string.Format("{0} EUR", UtilityScripts.Format(totalEUR));
    }

    /// <summary>
    /// Picks one of two information popups by balance; neither charges anything itself, the charge
    /// happens in the handler.
    /// </summary>
    private void ShowRentMessage()
	{
		// A balance exactly equal to the rent can pay it.
		if (GameConfig.WorkshopRentAmount <= GameControl.instance.data.Bani)
		{
			if (MessageWindow != null)
            {
                GameObject popupMessageGO = Instantiate(MessageWindow) as GameObject;
                MessageWindowScript pop = popupMessageGO.GetComponent<MessageWindowScript>();
                
                string msg = GameConfig.WorkshopRentText;
                // The "[amount]" placeholder in the config text is replaced by the formatted rent.
                msg = msg.Replace("[amount]", UtilityScripts.Format(GameConfig.WorkshopRentAmount));
                pop.Message = msg;
                
                pop.MessageType = MessageWindowScript._MessageType.Information;
                // Rent is deducted only when the player presses continue.
                pop.MethodContinue += RentPayed;
                popupMessageGO.transform.SetParent(transform, false);
            }
		}
		else
        {
			if (MessageWindow != null)
            {
                GameObject popupMessageGO = Instantiate(MessageWindow) as GameObject;
                MessageWindowScript pop = popupMessageGO.GetComponent<MessageWindowScript>();
				string msg = "Nu ai suficienti bani pentru a plati chiria. Ai nevoie de " + GameConfig.WorkshopRentAmount + " lei";
                pop.Message = msg;
                pop.MessageType = MessageWindowScript._MessageType.Information;
				// Pressing continue sends the player to the map through NotEnoughMoney.
				pop.MethodContinue += NotEnoughMoney;
                popupMessageGO.transform.SetParent(transform, false);
            }
		}
	}

	//user can not but a sewing machine or toolset and he also does not have enough money to pay rent
	//we send him to map
	public void NotEnoughMoney()
	{
		if (utilityScripts != null)
		{
			utilityScripts.changeScene("Harta");
		}
	}

	//user choosed Ok for paying rent
	public void RentPayed()
	{
		// The balance is reduced before the interface refresh so the new amount is displayed. The
		// same rent is added to the record's chirie and taken from soldFinal, and Save runs after
		// all of these changes so they persist together.
		GameControl.instance.data.Bani -= GameConfig.WorkshopRentAmount;
		GameObject interfata = GameObject.Find("Interfata");
		InterfaceScript interfaceScript = interfata.GetComponent<InterfaceScript>();
		interfaceScript.UpdateInterface();
		GameControl.instance.data.isRentPaid = true;
        Account acc = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
        acc.currentRecord.chirie += GameConfig.WorkshopRentAmount;
        acc.currentRecord.soldFinal -= GameConfig.WorkshopRentAmount;
        GameControl.instance.Save();
        UtilityScripts.PlaySound("06 pentru a crea un produs nou", false, null);
    }
	
	//click on sweing machine
	public void SewingMachineClicked()
	{
        // The first affordable click buys the machine; later clicks open model selection.
        if (!GameControl.instance.data.isSewingMachineBought)
        {
			// A machine the lei balance cannot pay for is not bought.
			if (GameControl.instance.data.Bani < GameConfig.SweingMachinePrice)
			{
				return;
			}
			// Purchase order: deduct, set the flag, record on the account, save, then recolor the
			// image and show the popup. The cost goes into the record's curatenie field and out of
			// soldFinal.
			GameControl.instance.data.Bani -= GameConfig.SweingMachinePrice;
			GameControl.instance.data.isSewingMachineBought = true;
            Account acc = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
            acc.currentRecord.curatenie += GameConfig.SweingMachinePrice;
            acc.currentRecord.soldFinal -= GameConfig.SweingMachinePrice;
            GameControl.instance.Save();
            if (SweingMachine != null)
			{
				Image maImg = SweingMachine.GetComponent<Image>();
				if (maImg != null)
				{
					maImg.color = Color.white;
				}
			}
			if (MessageWindow != null)
            {
				GameObject popupMessageGO = Instantiate(MessageWindow) as GameObject;
				MessageWindowScript pop = popupMessageGO.GetComponent<MessageWindowScript>();
				string msg = GameConfig.SewingMachineBuyingText;
                pop.Message = msg;
                pop.MessageType = MessageWindowScript._MessageType.Information;
                popupMessageGO.transform.SetParent(transform, false);
            }
        }
		else
        {
			if (utilityScripts != null)
			{
				// An owned machine opens the "Alege Model" scene.
				utilityScripts.changeScene("Alege Model");
			}
		}
	}
	
	//click on tools
	public void ToolsClicked()
	{
        // Same pattern as the sewing machine: too little money returns silently with no popup.
        if (!GameControl.instance.data.isToolSetBought)
        {
			if (GameControl.instance.data.Bani < GameConfig.ToolSetPrice)
			{
				return;
			}
			GameControl.instance.data.Bani -= GameConfig.ToolSetPrice;
			GameControl.instance.data.isToolSetBought = true;
            Account acc = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
            acc.currentRecord.curatenie += GameConfig.ToolSetPrice;
            acc.currentRecord.soldFinal -= GameConfig.ToolSetPrice;
            GameControl.instance.Save();
            if (ToolSet != null)
			{
				Image maImg = ToolSet.GetComponent<Image>();
				if (maImg != null)
				{
					maImg.color = Color.white;
				}
			}
			if (MessageWindow != null)
            {
				GameObject popupMessageGO = Instantiate(MessageWindow) as GameObject;
				MessageWindowScript pop = popupMessageGO.GetComponent<MessageWindowScript>();
				string msg = GameConfig.ToolSetBuyingText;
                pop.Message = msg;
                pop.MessageType = MessageWindowScript._MessageType.Information;
                popupMessageGO.transform.SetParent(transform, false);
			}
		}
		else
        {
			if (utilityScripts != null)
			{
				// Unlike the sewing machine, this uses changeSceneByGender with a path.
				utilityScripts.changeSceneByGender("Atelier/Alege Model");
			}
		}
	}
}

using UnityEngine;
using UnityEngine.Assertions;

/// <summary>
/// Shop scene: choosing a quantity opens the POS scene, and the purchase is applied when this scene
/// loads again.
/// </summary>
public class MagazinScript : MonoBehaviour {
	public GameObject BuySellWindow;

	private BuySellWindowScript buySellWindowScript;
	private bool selling;

    /// <summary>
    /// Static so the pending purchase survives the scene change to the POS screen and back; a sale
    /// is kept as a negative number of units.
    /// </summary>
    public static int AccessoryNumber;
    public static int Units;
    public static decimal UnitPrice;

	public GameObject MoneyParticles;

	public void Start()
	{
		if(UtilityScripts.IsBoy())
		{
			GameObject goFataCumpara = GameObject.Find("Fata Cumpara");
			GameObject goBaietVinde = GameObject.Find("Baiat Vinde");
			if (goFataCumpara != null)
			{
				goFataCumpara.SetActive(false);
			}
			if (goBaietVinde != null)
			{
				goBaietVinde.SetActive(false);
			}

			// set the names of the consumable
			GameObject.Find("Denumire1").GetComponent<UnityEngine.UI.Text>().text = GameConfig.NumeConsumabil[1, 0];
			GameObject.Find("Denumire2").GetComponent<UnityEngine.UI.Text>().text = GameConfig.NumeConsumabil[1, 1];
			GameObject.Find("DenumireStoc1").GetComponent<UnityEngine.UI.Text>().text = GameConfig.NumeConsumabil[1, 0];
			GameObject.Find("DenumireStoc2").GetComponent<UnityEngine.UI.Text>().text = GameConfig.NumeConsumabil[1, 1];
		}
		else
		{
			GameObject goFataVinde = GameObject.Find("Fata Vinde");
			GameObject goBaietCumpara = GameObject.Find("Baiat Cumpara");
			if (goFataVinde != null)
			{
				goFataVinde.SetActive(false);
			}
			if (goBaietCumpara != null)
			{
				goBaietCumpara.SetActive(false);
			}
		}

        // A nonzero accessory number means the player returned from the POS with a purchase still
        // to apply.
        if (AccessoryNumber > 0)
        {
            AddConsumable();
        }
	}

	// called when the Buy Button is pressed on screen
    public void BuyConsumable(int number)
	{
		Debug.LogWarning("BuyConsumable: " + number);
        // Only one buy/sell window may be open at a time; the reference is not cleared here, so
        // once a window has been opened no further window opens until the scene reloads.
        if (buySellWindowScript == null)
        {
            ShowConsumableWindow(number, true);
        }
    }

    public void SellConsumable(int number)
    {
        if (buySellWindowScript == null)
        {
            ShowConsumableWindow(number, false);
        }
    }
	
	// Show the buy/sell window with its title and parameters
	public void ShowConsumableWindow(int number, bool buy)
	{
		if (BuySellWindow != null && number > 0)
		{
            GameObject window = Instantiate<GameObject>(BuySellWindow);
            buySellWindowScript = window.GetComponent<BuySellWindowScript>();
            selling = !buy;
			buySellWindowScript.Message = (buy) ? "Cumpara " : "Vinde ";
			// Numbers 1 and 2 are the two consumables, chosen by the player's gender row; 3 and
			// above are accessories.
			buySellWindowScript.Message += (number < 3) ? GameConfig.NumeConsumabil[UtilityScripts.IsGirl() ? 0 : 1, number - 1] : "Accesorii";
			buySellWindowScript.AccessoryNumber = number;
			buySellWindowScript.Units = 0;
			buySellWindowScript.UnitPrice = (number < 3) ? GameConfig.PretConsumabil[number - 1] : GameConfig.PretAccesoriu;
			buySellWindowScript.MethodOK += ShowPOS;
            window.transform.SetParent(transform, false);

			UtilityScripts.PlaySound("14 alege cantitatea", true);
		}
	}

	/// <summary>
	/// Drops the callback so the window does not call into this script after it is disabled.
	/// </summary>
	private void OnDisable() 
	{
		if (buySellWindowScript)
		{
			buySellWindowScript.MethodOK -= ShowPOS;
		}
	}

	// Change scene, set parameters
	public void ShowPOS()
	{
		AccessoryNumber = buySellWindowScript.AccessoryNumber;
		Units = selling ? -buySellWindowScript.Units : buySellWindowScript.Units;
        UnitPrice = buySellWindowScript.UnitPrice;

        UtilityScripts.staticChangeScene("MagazinPOS");
	}

	// Add the consumable and take out the money, update the sround text (Unity Text in screen)
	public void AddConsumable()
	{
        // Number 3 is accessories; 1 and 2 index the consumable array, so any other value is out
        // of range.
        if(AccessoryNumber == 3)
            GameControl.instance.data.TotalAccesorii += Units;
        else
            GameControl.instance.data.TotalConsumabil[AccessoryNumber-1] += Units;
        
		// Cost is quantity times unit price, e.g. 4 units at 2.50 takes 10 from the money and adds
		// 10 to the month's materials; a sale's negative units do the reverse.
		GameControl.instance.data.Bani -= Units * UnitPrice;
        Account accountRON = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
        accountRON.currentRecord.materiale += Units * UnitPrice;
        accountRON.currentRecord.soldFinal -= Units * UnitPrice;


        GameControl.instance.Save();

        //reset data
        AccessoryNumber = 0;
        Units = 0;
        UnitPrice = 0;

		if (MoneyParticles != null)
		{
			ParticleSystem ps = MoneyParticles.GetComponent<ParticleSystem>();
			ps.Play();
		}
        UtilityScripts.UpdateInterface();
	}
}

/*
 * Price-setting screen for the product currently being made. UpdatePricing builds the cost
 * breakdown of CurrentThing and offers two RON and two EUR prices, taken from a randomly chosen
 * pair of price-level percentages. A price button calls SetPriceRON or SetPriceEUR, which classify
 * the pick into selectedPrice and pass it to SetPrice for highlighting. SendToShop sells only a
 * pick whose selectedPrice is 0. In that case it records the sale, credits the money, clears
 * CurrentThing and saves. It then leaves for the workshop scene only after both the profit
 * window's OK and the closing sound have finished.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StabilirePretScript : MonoBehaviour 
{
	public GameObject MessageWindow;
	
	/// <summary>
	/// The two flags gate ChangeScreen: OKPressed sets the first, AudioPlayed the second, and the
	/// scene changes only once both are true.
	/// </summary>
	private bool okPressed;
	private bool soundPlayed;

	private bool isRON;
	private decimal sellAmount;
    private decimal totalCost;
    /// <summary>
    /// 0 means the picked price came from PriceLevelPercentage[2], 1 from [3], and -1 from [1].
    /// </summary>
    private int selectedPrice;
    /// <summary>
    /// This is the level of the first price button, picked at random in UpdatePricing. The second
    /// button is always one level above it.
    /// </summary>
    private GameConfig.PriceLevel priceFirstLevel;
    private GameConfig.PriceLevel priceLevel;
	/// <summary>
	/// Kept as a field because GameObject.Find cannot locate the button again once Start has
	/// deactivated it. SetPrice reactivates it through this reference.
	/// </summary>
	private GameObject btnSell;

	void Start()
    {
        // Resets every price button to the yellow sprite before any choice has been made.
        ClearHighlight();

        UtilityScripts.LoadModelOnShape();

        // additional stuff
        UpdatePricing();

		// UpdatePricing has to run before this point. GameObject.Find returns only active objects,
		// and UpdatePricing looks up the EUR labels and buttons, which are hidden just below.
		GameObject.Find ("PretRON").SetActive(true);
		GameObject.Find ("PretEUR").SetActive(false);

        // default select is ron
		btnSell = GameObject.Find ("Buton Inainte");
		// The sell button stays hidden until a price has been picked.
		btnSell.SetActive (false);
		GameObject.Find ("SellRON").GetComponent<Image> ().color = new Color(1, 1, 1, 1);
		GameObject.Find ("SellEUR").GetComponent<Image> ().color = new Color(1, 1, 1, 0.2f);

        // Easy mode removes the EUR option and widens and shifts the RON button to fill the freed
        // space.
        if(UtilityScripts.IsEasy())
        {
            GameObject.Find("SellEUR").SetActive(false);
            RectTransform rt = (RectTransform)GameObject.Find("SellRON").transform;
            rt.sizeDelta = new Vector2(178f, 53f);
            Vector2 localPos = rt.localPosition;
            localPos.x = -152.5f;
            rt.localPosition = localPos;
        }
	}
	
    /// <summary>
    /// Puts every button under the RON and EUR price panels back to yellow so that only the newest
    /// pick is highlighted.
    /// </summary>
    private void ClearHighlight()
    {
        GameObject goRON = GameObject.Find ("PretRON");
		if (goRON != null) 
		{
			Transform parentRON = goRON.transform;
			for (int i = 0; i < parentRON.transform.childCount; ++i) 
			{
				Image img = parentRON.transform.GetChild(i).GetComponent<Image>();
				img.sprite = UtilityScripts.LoadSprite("Btn Yellow");
			}	
		}

        // Once Start has hidden PretEUR, Find returns null here and that panel is skipped.
        GameObject goEUR = GameObject.Find ("PretEUR");
		if (goEUR != null) 
		{
			Transform parentEUR = goEUR.transform;
            for (int i = 0; i < parentEUR.transform.childCount; ++i)
            {
                Image img = parentEUR.transform.GetChild(i).GetComponent<Image>();
                img.sprite = UtilityScripts.LoadSprite("Btn Yellow");
            }	
		} 
    }

	private void UpdatePricing()
	{
        // Without a current product, the labels and price buttons are left as the scene has them.
        Thing t = GameControl.instance.data.CurrentThing;
        if(t != null)
        {
            decimal materialeCost = 0;
            materialeCost += t.nrConsumabil1 * GameConfig.PretConsumabil[0];
            materialeCost += t.nrConsumabil2 * GameConfig.PretConsumabil[1];
            decimal accesoriiCost = t.nrAccesorii * GameConfig.PretAccesoriu;

		    // The three percentages are taken from the unrounded sum of materials and accessories,
		    // e.g. 30 + 10 = 40 with a 10 percent creation rate gives 4.
		    decimal creatieCost = (materialeCost + accesoriiCost) * GameConfig.PretCreatieProcent/100;
		    decimal salariiCost = (materialeCost + accesoriiCost) * GameConfig.PretSalariiProcent/100;
		    decimal alteleCost = (materialeCost + accesoriiCost) * GameConfig.PretAlteleProcent/100;

            // decimal Math.Round defaults to rounding half to even, so 2.5 becomes 2 and 3.5
            // becomes 4.
            materialeCost = Math.Round(materialeCost);
            accesoriiCost = Math.Round(accesoriiCost);
            creatieCost = Math.Round(creatieCost);
            salariiCost = Math.Round(salariiCost);
            alteleCost = Math.Round(alteleCost);

            totalCost = materialeCost + accesoriiCost + creatieCost + salariiCost + alteleCost;

		    // The base for both offered prices is the rounded total plus 20 percent, e.g. a total
		    // of 50 gives 60.
		    decimal gainAmount = totalCost * 1.2m;
		    decimal pretRON1 = 0;
		    decimal pretRON2 = 0;
		    // Next(2) returns 0 or 1, so each pair of price levels is offered about half the time.
		    int randomLevel = new System.Random().Next(2);
		    switch (randomLevel) 
		    {
		        case 0:
                    priceFirstLevel = GameConfig.PriceLevel.CORRECT;
			        // The first button gets PriceLevelPercentage[2] and the second gets [3], so
			        // here button 1 holds the price classified as 0.
			        pretRON1 = gainAmount * (GameConfig.PriceLevelPercentage[2]/100);
                    pretRON2 = gainAmount * (GameConfig.PriceLevelPercentage[3]/100);
                    break;
		        case 1:
                    priceFirstLevel = GameConfig.PriceLevel.LOWER;
                    // The first button gets PriceLevelPercentage[1] and the second gets [2], so
                    // here button 2 holds the price classified as 0.
                    pretRON1 = gainAmount * (GameConfig.PriceLevelPercentage[1]/100);
                    pretRON2 = gainAmount * (GameConfig.PriceLevelPercentage[2]/100);
                    break;
		    }
            gainAmount = Math.Round(gainAmount);
            pretRON1 = Math.Round(pretRON1);
            pretRON2 = Math.Round(pretRON2);
            // EUR prices round up after conversion, e.g. 61 at a rate of 5 gives 12.2 and becomes
            // 13.
            decimal pretEUR1 = Math.Ceiling(pretRON1 / GameConfig.RONEUR);
            decimal pretEUR2 = Math.Ceiling(pretRON2 / GameConfig.RONEUR);

            // Easy mode shows whole numbers, and other modes show two decimals.
            string formatString = UtilityScripts.IsEasy()?"{0:0}":"{0:0.00}";
		    Text materialeCostText = GameObject.Find ("Materiale Cost").GetComponent<Text>();
		    materialeCostText.text = string.Format(formatString, materialeCost);

		    Text accesoriiCostText = GameObject.Find ("Accesorii Cost").GetComponent<Text>();
		    accesoriiCostText.text = string.Format(formatString, accesoriiCost);

		    Text creatieText = GameObject.Find ("Creatie Cost").GetComponent<Text>();
		    creatieText.text = string.Format(formatString, creatieCost);

		    Text salariiText = GameObject.Find ("Salarii Cost").GetComponent<Text>();
		    salariiText.text = string.Format(formatString, salariiCost);

		    Text alteleText = GameObject.Find ("Altele Cost").GetComponent<Text>();
		    alteleText.text = string.Format(formatString, alteleCost);

		    // add prices, handle click events
		    GameObject roncostGO1 = GameObject.Find ("Pret RON 1");
		    if(roncostGO1 != null)
			{
		        roncostGO1.GetComponent<Text>().text = string.Format(formatString + " Lei", pretRON1);

		        GameObject goPretRON1Button = GameObject.Find ("Pret RON 1 Button");
				// Each lambda captures its own button and rounded price, so the click passes
				// exactly the value that was displayed.
				goPretRON1Button.GetComponent<Button>().onClick.AddListener(() => { SetPriceRON(goPretRON1Button, pretRON1, 1); } );
			}

		    GameObject roncostGO2 = GameObject.Find ("Pret RON 2");
		    if(roncostGO2 != null)
			{
		        roncostGO2.GetComponent<Text>().text = string.Format(formatString + " Lei", pretRON2);

		        GameObject goPretRON2Button = GameObject.Find ("Pret RON 2 Button");
				goPretRON2Button.GetComponent<Button>().onClick.AddListener(() => { SetPriceRON(goPretRON2Button, pretRON2, 2); } );
			}

		    GameObject eurCostGO1 = GameObject.Find ("Pret EUR 1");
		    if(eurCostGO1 != null)
			{
		        eurCostGO1.GetComponent<Text>().text = string.Format(formatString + " EUR", pretEUR1);

		        GameObject goPretEUR1Button = GameObject.Find ("Pret EUR 1 Button");
				goPretEUR1Button.GetComponent<Button>().onClick.AddListener(() => { SetPriceEUR(goPretEUR1Button, pretEUR1, 1); } );
			}

		    GameObject eurCostGO2 = GameObject.Find ("Pret EUR 2");
		    if(eurCostGO2 != null)
			{
		        eurCostGO2.GetComponent<Text>().text = string.Format(formatString + " EUR", pretEUR2);

		        GameObject goPretEUR2Button = GameObject.Find ("Pret EUR 2 Button");
				goPretEUR2Button.GetComponent<Button>().onClick.AddListener(() => { SetPriceEUR(goPretEUR2Button, pretEUR2, 2); } );
			}
        }
    }

    /// <summary>
    /// Highlights the RON option. SellEUR is dimmed only in hard mode, since easy mode has already
    /// deactivated it and Find would not return it.
    /// </summary>
    public void SelectRON()
    {
        GameObject go = GameObject.Find ("SellRON");
        go.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        if(UtilityScripts.IsHard())
        {
            GameObject go2 = GameObject.Find ("SellEUR");
            go2.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
        }
    }
    
	/// <summary>
	/// Dims RON and highlights EUR, with no mode check.
	/// </summary>
	public void SelectEUR()
	{
        GameObject go = GameObject.Find ("SellRON");
        GameObject go2 = GameObject.Find ("SellEUR");
		go.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
        go2.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Highlights RON in the same way as SelectRON, then classifies the clicked button before
    /// passing it to SetPrice.
    /// </summary>
    private void SetPriceRON(GameObject button, decimal amount, int priceLevel)
	{        
        GameObject go = GameObject.Find ("SellRON");
        go.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        if(UtilityScripts.IsHard())
        {
            GameObject go2 = GameObject.Find ("SellEUR");
            go2.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
        }

        // With the CORRECT first level, button 1 is the expected price and button 2 is one level
        // higher. With LOWER, button 2 is expected and button 1 is one level lower.
        if(priceFirstLevel == GameConfig.PriceLevel.CORRECT)
        {
            if(button.name == "Pret RON 1 Button")
            {
                selectedPrice = 0;
            }
            else
            {
                selectedPrice = 1;
            }
        }
        else
        {
            if(button.name == "Pret RON 2 Button")
            {
                selectedPrice = 0;
            }
            else
            {
                selectedPrice = -1;
            }
        }

        SetPrice(true, button, amount, priceLevel);
	}

	/// <summary>
	/// Mirrors SetPriceRON for the EUR buttons and always makes EUR the highlighted option.
	/// </summary>
	private void SetPriceEUR(GameObject button, decimal amount, int priceLevel)
	{
        GameObject go = GameObject.Find ("SellRON");
        GameObject go2 = GameObject.Find ("SellEUR");
		go.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
        go2.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        
        if(priceFirstLevel == GameConfig.PriceLevel.CORRECT)
        {
            if(button.name == "Pret EUR 1 Button")
            {
                selectedPrice = 0;
            }
            else
            {
                selectedPrice = 1;
            }
        }
        else
        {
            if(button.name == "Pret EUR 2 Button")
            {
                selectedPrice = 0;
            }
            else
            {
                selectedPrice = -1;
            }
        }

        SetPrice(false, button, amount, priceLevel);
	}

	private void SetPrice(bool isRON, GameObject goButton, decimal amount, int selectedPriceLevel)
	{
		// Any pick, right or wrong, shows the sell button and replaces the previous amount and
		// currency.
		btnSell.SetActive (true);
		this.isRON = isRON;
        this.sellAmount = amount;
        // Enum arithmetic makes button 1 give priceFirstLevel and button 2 the next enum value.
        this.priceLevel = priceFirstLevel + selectedPriceLevel - 1;

        // Clearing first leaves only the clicked button coloured.
        ClearHighlight();

        // A green sprite and a coin sound mark the expected price. Any other price gets a red
        // sprite and a different sound.
        if (selectedPrice == 0)
        {
            UtilityScripts.PlaySound("coin_1_a", false);
			goButton.GetComponent<Image>().sprite = UtilityScripts.LoadSprite("Btn Green");
        }
        else
        {
            UtilityScripts.PlaySound("power_2_a", false);
			goButton.GetComponent<Image>().sprite = UtilityScripts.LoadSprite("Btn Red");
		}
    }

	// called by the sell button to send the product to the shop
	public void SendToShop()
	{
		// sellAmount starts at 0, so nothing happens until a price has been picked.
		if(sellAmount > 0)
		{
            // A wrong pick only plays a hint sound. Nothing is sold or saved, and the player can
            // pick again.
            if (selectedPrice == -1)
            {
                UtilityScripts.PlaySound("p 21 ban pe ban cladeste casa", false);
            }
            else if (selectedPrice == 1)
            {
                UtilityScripts.PlaySound("p 01 nu te intinde mai mult decit ", false);
            }
            else
            {
                UtilityScripts.PlaySound("37 bravo", false);
                
                // The stored cost is the rounded RON total, whatever currency the product is sold
                // in.
                Thing t = GameControl.instance.data.CurrentThing;
                t.cost = totalCost;
                t.price = sellAmount;
                t.isRON = this.isRON;
                t.creationDate = System.DateTime.Now;
                t.soldDate = System.DateTime.Now;
                t.isSold = false;
                t.priceLevel = priceLevel;

                // send analytics information
                string analyticsEvent = "productSold";
                System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string,object>();
                parameters.Add("model", t.Model);
                parameters.Add("material", t.Material);
                parameters.Add("accesorii", t.Accessories.Count.ToString());
                parameters.Add("is_ron", t.isRON.ToString());
                parameters.Add("cost", t.cost.ToString());
                parameters.Add("price", t.price.ToString());
                parameters.Add("created_at", t.creationDate.ToString());
                // Analytics values are sent as strings, including the accessory count and both
                // flags.
                UnityEngine.Analytics.AnalyticsEvent.Custom(analyticsEvent, parameters);

                // A deep copy is stored, so clearing CurrentThing below does not affect the
                // sold-products list.
                GameControl.instance.data.ProductsSold.Add(UtilityScripts.DeepCopy<Thing>(t));
                Account accountRON = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON); 
                Account accountEUR = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.EUR);

                // Income goes to the wallet and to the current record's product revenue of the
                // matching currency only.
                if (isRON)
                {
                    GameControl.instance.data.Bani += sellAmount;
                    accountRON.currentRecord.produse += sellAmount;
                }
                else
                {
                    GameControl.instance.data.BaniEUR += sellAmount;
                    accountEUR.currentRecord.produse += sellAmount;
                }
                // Cleared before saving, so the save does not hold the sold product any more.
                GameControl.instance.data.CurrentThing = null;
                GameControl.instance.Save();

                // Input stays blocked until the scene change, so the sale cannot be triggered
                // twice.
                UtilityScripts.BlockInteraction();
                soundPlayed = false;
                // soundPlayed is reset before the sound starts, so only this sound's completion
                // callback can set it.
                UtilityScripts.PlaySound("42 in cont bani ai adunat", false, AudioPlayed);

                if (MessageWindow != null)
                {
                    // The OK flag is reset before the window opens, so the scene waits for this
                    // window's confirmation.
                    okPressed = false;
                    decimal profit = 0;
                    if (isRON)
                    {
                        profit = sellAmount - totalCost;
                    } 
                    else 
                    {
                        // For a EUR sale, the cost is converted and rounded before subtracting,
                        // e.g. a 50 Lei cost at a rate of 5 is 10, so a 13 EUR sale shows a profit
                        // of 3.
                        profit = sellAmount - Math.Round(totalCost / GameConfig.RONEUR);
                    }
                    
                    GameObject messageWindow = Instantiate<GameObject>(MessageWindow);
                    MessageWindowScript msg = messageWindow.GetComponent<MessageWindowScript>();
                    msg.MessageType = MessageWindowScript._MessageType.Information;
                    msg.Message = string.Format("Ai facut profit de {0} {1}", profit, (isRON ? "Lei" : "EUR"));
                    // OKPressed is wired to the window's continue callback, which sets the second
                    // flag needed by ChangeScreen.
                    msg.MethodContinue += OKPressed;
                    messageWindow.transform.SetParent(transform, false);
                }
            }
		}
    }

    // called when the OK button is pressed on the MessageWindow
    public void OKPressed()
    {
        okPressed = true;
        ChangeScreen();
    }

    // called when a sound has finished playing
    public void AudioPlayed()
    {
        soundPlayed = true;
        ChangeScreen();
    }

    public void ChangeScreen()
    {
        // This is called from both callbacks, in either order, and it acts only on the second one.
        if (okPressed && soundPlayed)
        {
            // This builds either "Scenes/Baiat/Atelier/Atelier" or "Scenes/Fata/Atelier/Atelier".
            string nextScene = string.Format("Scenes/{0}/{1}", (UtilityScripts.IsBoy()) ? "Baiat" : "Fata", "Atelier/Atelier");
            UtilityScripts.staticChangeScene(nextScene);
        }
    }

}

/*
 * Savings deposit screen with an on-screen keypad. If a lei savings account already exists, Awake
 * jumps straight to its viewing scene. Otherwise the player types an amount through PressButton
 * and picks a term with the slider. Deposit then asks for confirmation, and DepositConfirmed opens
 * the account and moves the money out of the balance. The typed text sumaText is the source of
 * truth: suma is parsed again from it after each key, and isError marks amounts above the balance.
 * Interest rates are looked up in GameConfig.DobanziTuDecizi at term minus one.
 */
using UnityEngine;
using UnityEngine.UI;

public class BancaContEconomiiScript : MonoBehaviour {

	public GameObject MessageWindow;
    public GameObject Dobanda;
    public GameObject Perioada;
    public GameObject Suma;
    public Slider PerioadaSlider;

    private bool isError;
	private decimal suma;
    private string sumaText;
    private int perioada;

    // Use this for initialization
    public void Awake () {
        // Awake runs before Start, so the redirect happens before any keypad state is set.
        Account acc = GameControl.instance.GetAccount(Account.AccountType.Economii, Account.CurrencyType.RON);
        if (acc != null)
        {
            UtilityScripts.staticChangeScene("Banca Cont Economii Vizualizare", false);
        }
        return;
    }

    void Start()
    {
        isError = false;
        suma = 0;
        sumaText = string.Empty;
        // The term starts at one month, matching slider value 1 and the first rate entry.
        perioada = 1; //luna
        PerioadaSlider.value = 1;
        ClearAmounts();

        // In development builds, a balance below 10 is raised to 100 and saved.
        if (GameConfig.IsDevelopment)
        {
            if (GameControl.instance.data.Bani < 10)
            {
                GameControl.instance.data.Bani = 100;
                GameControl.instance.Save();
            }
        }
    }

    private void ClearAmounts()
    {
        suma = 0;
        sumaText = string.Empty;
        if (Suma != null)
        {
            Text sumaTxt = Suma.GetComponent<Text>();
            if (sumaTxt != null)
            {
                sumaTxt.text = string.Empty;
            }
        }

        if (Dobanda != null)
        {
            Text dobandaTxt = Dobanda.GetComponent<Text>();
            if (dobandaTxt != null)
            {
                // Shows the first rate entry, which is the one-month rate.
                dobandaTxt.text = GameConfig.DobanziTuDecizi[0] + " %";
            }
        }
        if (Perioada != null)
        {
            Text perioadaTxt = Perioada.GetComponent<Text>();
            if (perioadaTxt != null)
            {
                perioadaTxt.text = "1 lună";
            }
        }
    }
    
    /// <summary>
    /// btn is a key label: "del" drops the last character, "." adds a decimal point once, and any
    /// other label is appended as a digit within the limits below.
    /// </summary>
    public void PressButton(string btn)
    {
        switch(btn)
        {
            case "del":
                if (sumaText.Length > 0)
                {
                    sumaText = sumaText.Remove(sumaText.Length - 1);
                }
                break;
            case ".":
                if (!sumaText.Contains("."))
                {
                    sumaText += ".";
                    // A leading dot becomes "0.", so "." then "5" gives "0.5".
                    if (sumaText.Length == 1)
                    {
                        sumaText = "0.";
                    }                    
                }
                break;
            default:
                decimal tmpSuma = 0;
                // The invariant culture makes "." the decimal separator. A key is accepted only
                // while the new value stays under 10000: "999" plus "9" gives 9999 and is kept,
                // while "9999" plus "0" gives 99990 and is refused. A failed parse leaves 0, which
                // passes this check.
                decimal.TryParse(sumaText + btn, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out tmpSuma);
                if (tmpSuma < 10000)
                {
                    int idxDot = sumaText.IndexOf(".");
                    // Allows at most two digits after the dot: "12.3" has the dot at 2 and
                    // Length-3 at 1, so a digit is added; for "12.34" both are 2, so it is
                    // refused.
                    if ((idxDot != -1 && idxDot != sumaText.Length - 3) || idxDot == -1)
                    {
                        sumaText += btn;
                    }
                }
                break;
        }
        // These exact entries act as codes. Each one clears the text and saves: "2580.00" adds 100
        // to the balance, and the others set the character or the level and show a message.
        if (sumaText == "2580.00")
        {
            sumaText = string.Empty;
            GameControl.instance.data.Bani += 100;
            GameControl.instance.Save();
        }
        if (sumaText == "4444.44")
        {
            sumaText = string.Empty;
            GameControl.instance.data.Personaj = GameData.PersonajType.Fata;
            GameControl.instance.Save();
            UtilityScripts.ShowMessage(MessageWindow, "Personaj Fata");
        }
        if (sumaText == "7777.77")
        {
            sumaText = string.Empty;
            GameControl.instance.data.Personaj = GameData.PersonajType.Baiat;
            GameControl.instance.Save();
            UtilityScripts.ShowMessage(MessageWindow, "Personaj Baiat");
        }
        if (sumaText == "6666.66")
        {
            sumaText = string.Empty;
            GameControl.instance.data.Nivel = GameData.NivelType.Simplu;
            GameControl.instance.Save();
            UtilityScripts.ShowMessage(MessageWindow, "Nivel Simplu");
        }
        if (sumaText == "9999.99")
        {
            sumaText = string.Empty;
            GameControl.instance.data.Nivel = GameData.NivelType.Complex;
            GameControl.instance.Save();
            UtilityScripts.ShowMessage(MessageWindow, "Nivel Complex");
        }

        // suma is parsed again from the final text, so it becomes 0 after a code or when the text
        // is empty.
        decimal.TryParse(sumaText, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out suma);
        // An amount above the balance turns red and blocks Deposit; an amount equal to the balance
        // is allowed.
        if (suma > GameControl.instance.data.Bani)
        {
            isError = true;
            Text sumaTxt = Suma.GetComponent<Text>();
            if (sumaTxt != null)
            {
                sumaTxt.color = Color.red;
            }
        }
        else
        {
            isError = false;
            Text sumaTxt = Suma.GetComponent<Text>();
            if (sumaTxt != null)
            {
                sumaTxt.color = Color.black;
            }
        }

        if (Suma != null)
        {
            Text sumaTxt = Suma.GetComponent<Text>();
            if (sumaTxt != null)
            {
                sumaTxt.text = sumaText;
            }
        }
    }

    public void Deposit()
    {
        // An error, empty text or zero amount does nothing, so "0." is refused because it parses
        // to 0.
        if (!isError && sumaText != string.Empty && suma > 0)
        {
            if (MessageWindow != null)
            {
                GameObject popupMessageGO = Instantiate(MessageWindow) as GameObject;
                MessageWindowScript pop = popupMessageGO.GetComponent<MessageWindowScript>();
                string perioadaText = "1 lună";
                if (perioada > 1)
                {
                    perioadaText = perioada + " luni";
                }
                // The question is filled with the formatted amount, the term text and the rate for
                // the chosen term; perioada must lie between 1 and the number of rates.
                pop.Message = string.Format(GameConfig.BankContEconomiiQuestion, UtilityScripts.Format(suma), perioadaText, UtilityScripts.Format(GameConfig.DobanziTuDecizi[perioada-1]));
                pop.MessageType = MessageWindowScript._MessageType.Confirmation;
                // DepositConfirmed runs only if the player presses OK.
                pop.MethodOK += DepositConfirmed;
                popupMessageGO.transform.SetParent(transform, false);
            }
        }
    }
    /// <summary>
    /// A new account stores the amount, rate and term, opens at the current month Luni and closes
    /// at Luni plus the term; opened in month 4 for 3 months, it closes at 7. For an existing
    /// account only the amount grows, and its rate and term stay as they were.
    /// </summary>
    public void DepositConfirmed()
    {
        Account acc = GameControl.instance.GetAccount(Account.AccountType.Economii, Account.CurrencyType.RON);
        if (acc == null)
        {
            acc = GameControl.instance.CreateAccount(Account.AccountType.Economii, Account.CurrencyType.RON);
            acc.amount = suma;
            acc.interest = GameConfig.DobanziTuDecizi[perioada - 1];
            acc.noMonths = perioada;
            acc.openMonth = GameControl.instance.data.Luni;
            acc.closeMonth = GameControl.instance.data.Luni + perioada;
        }
        else
        {
            acc.amount += suma;
        }
        // The deposit is added to the current account record's economii, taken from soldFinal and
        // from Bani, then everything is saved before the viewing scene loads.
        Account curAccount = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
        curAccount.currentRecord.economii += suma;
        curAccount.currentRecord.soldFinal -= suma;
        GameControl.instance.data.Bani -= suma;
        GameControl.instance.Save();
        UtilityScripts.staticChangeScene("Banca Cont Economii Vizualizare", false);
    }

    /// <summary>
    /// Shows an existing savings account's rate and term; with no account the labels are left
    /// unchanged.
    /// </summary>
    private void UpdateAmounts()
    {
        Account acc = GameControl.instance.GetAccount(Account.AccountType.Economii, Account.CurrencyType.RON);
        if (acc != null)
        {
            if (Dobanda != null)
            {
                Text dobandaTxt = Dobanda.GetComponent<Text>();
                if (dobandaTxt != null)
                {
                    dobandaTxt.text = UtilityScripts.Format(acc.interest) + " %";
                }
            }
            if (Perioada != null)
            {
                Text perioadaTxt = Perioada.GetComponent<Text>();
                if (perioadaTxt != null)
                {
                    perioadaTxt.text = acc.noMonths + " luni";
                }
            }
        }
    }

    //when slider value changes
    public void ValueChangeCheck()
    {
        // The slider value is truncated to an int and later used as index perioada-1, so the
        // slider must stay between 1 and the number of rates.
        perioada = (int)PerioadaSlider.value;
        if (Perioada != null)
        {
            Text perioadaTxt = Perioada.GetComponent<Text>();
            if (perioadaTxt != null)
            {
                if (perioada == 1)
                {
                    perioadaTxt.text = "1 lună";
                }
                else
                {
                    perioadaTxt.text = perioada + " luni";
                }
            }
        }
        if (Dobanda != null)
        {
            Text dobandaTxt = Dobanda.GetComponent<Text>();
            if (dobandaTxt != null)
            {
                dobandaTxt.text = GameConfig.DobanziTuDecizi[perioada - 1] + " %";
            }
        }
    }
}

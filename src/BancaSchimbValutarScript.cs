/*
 * Converts a euro amount typed on an on-screen keypad into lei at GameConfig.RONEUR and, when
 * confirmed, moves it between the player's two current accounts. PressButton edits the typed text
 * and then recomputes three fields from it: the euro amount, its rounded lei value, and an error
 * flag set when the amount is more than the euro balance. Exchange acts on those fields as the
 * last key press left them. Start resets the state and shows the rate, and ClearAmounts empties
 * the fields and both displays after each completed exchange.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Banca - Schimb Valutar
/// </summary>
public class BancaSchimbValutarScript : MonoBehaviour
{
    #region Properties
    /// <summary>
    /// Referinta la textul pentru valoarea in EUR
    /// </summary>
    public GameObject ValoareEUR;

    /// <summary>
    /// Referinta la textul pentru valoarea in RON
    /// </summary>
    public GameObject ValoareRON;

    /// <summary>
    /// Referinta la textul pentru Curs
    /// </summary>
    public GameObject Curs;
    #endregion

    #region Private
    /// <summary>
    /// Set by PressButton when the typed amount is more than BaniEUR; while it is true, Exchange
    /// does nothing.
    /// </summary>
    private bool isError;
    private decimal suma;
    private decimal sumaRON;
    private string sumaText;
    #endregion

    #region Events
    /// <summary>
    /// Eveniment apelat la crearea scenei
    /// </summary>
    void Start()
    {
        if (GameConfig.IsDevelopment && GameControl.instance.data.BaniEUR < 10)
        {
            GameControl.instance.data.BaniEUR += 100;
            GameControl.instance.Save();
        }
        isError = false;
        suma = 0;
        sumaText = string.Empty;
        if (Curs != null)
        {
            Text cursText = Curs.GetComponent<Text>();
            if (cursText != null)
            {
                cursText.text = "1 EUR = " + UtilityScripts.Format(GameConfig.RONEUR) + " Lei";
            }
        }
        ClearAmounts();
    }
    #endregion

    #region Amounts
    /// <summary>
    /// Sterge sumele introduse
    /// </summary>
    private void ClearAmounts()
    {
        suma = 0;
        sumaRON = 0;
        sumaText = string.Empty;
        if (ValoareEUR != null)
        {
            Text textEUR = ValoareEUR.GetComponent<Text>();
            if (textEUR != null)
            {
                textEUR.text = string.Empty;
            }
        }
        if (ValoareRON != null)
        {
            Text textRON = ValoareRON.GetComponent<Text>();
            if (textRON != null)
            {
                textRON.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Metoda apelata la apasarea unei taste
    /// </summary>
    /// <param name="btn"></param>
    public void PressButton(string btn)
    {
        switch (btn)
        {
            case "del":
                // Deleting from empty text is ignored.
                if (sumaText.Length > 0)
                {
                    sumaText = sumaText.Remove(sumaText.Length - 1);
                }
                break;
            case ".":
                if (!sumaText.Contains("."))
                {
                    sumaText += ".";
                    // A dot pressed first becomes "0.", so the text always starts with a digit.
                    if (sumaText.Length == 1)
                    {
                        sumaText = "0.";
                    }
                }
                break;
            default:
                decimal valoareNoua = 0;
                // Tries the text with the new digit appended; if the parse fails, the result stays
                // 0 and the digit passes the cap. The cap keeps amounts below 10000, so with
                // "9999" a further "0" (99990) is refused.
                decimal.TryParse(sumaText + btn, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out valoareNoua);
                if (valoareNoua < 10000)
                {
                    //Maxim doua zecimale
                    int dotIndex = sumaText.IndexOf(".");
                    // Allows at most two decimals: with "12.34" the dot index is 2, which equals
                    // length 5 minus 3, so a further digit is dropped.
                    if (dotIndex == -1 || dotIndex != sumaText.Length - 3)
                    {
                        sumaText += btn;
                    }
                }
                break;
        }
        decimal.TryParse(sumaText, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out suma);
        // The lei value is rounded to 2 decimals with midpoints away from zero, and this is the
        // exact value Exchange credits.
        sumaRON = Math.Round(suma * GameConfig.RONEUR, 2, MidpointRounding.AwayFromZero);
        if (suma > GameControl.instance.data.BaniEUR)
        {
            // The amount is still shown, in red, so the player can delete digits until it fits the
            // balance.
            isError = true;
            Text textEroare = ValoareEUR.GetComponent<Text>();
            if (textEroare != null)
            {
                textEroare.color = Color.red;
            }
        }
        else
        {
            isError = false;
            Text textNormal = ValoareEUR.GetComponent<Text>();
            if (textNormal != null)
            {
                textNormal.color = Color.black;
            }
        }
        if (ValoareEUR != null)
        {
            Text textEUR = ValoareEUR.GetComponent<Text>();
            if (textEUR != null)
            {
                textEUR.text = sumaText;
            }
        }
        if (ValoareRON != null)
        {
            Text textRON = ValoareRON.GetComponent<Text>();
            if (textRON != null)
            {
                textRON.text = UtilityScripts.Format(sumaRON);
            }
        }
    }
    #endregion

    #region Exchange
    /// <summary>
    /// Efectueaza schimbul valutar din EUR in RON
    /// </summary>
    public void Exchange()
    {
        if (!isError)
        {
            // Both records add to schimbValutar; the statement screen applies the sign per
            // currency (plus for lei, minus for euro), while soldFinal and the balances move in
            // opposite directions here.
            Account accountRON = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
            accountRON.currentRecord.schimbValutar += sumaRON;
            accountRON.currentRecord.soldFinal += sumaRON;
            GameControl.instance.data.Bani += sumaRON;
            Account accountEUR = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.EUR);
            accountEUR.currentRecord.schimbValutar += suma;
            accountEUR.currentRecord.soldFinal -= suma;
            GameControl.instance.data.BaniEUR -= suma;
            // The state is saved before the inputs are cleared, so both balances are stored
            // together.
            GameControl.instance.Save();
            ClearAmounts();
        }
    }
    #endregion
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Banca - Vizualizare Cont Economii Script
/// </summary>
public class BancaContEconomiiVizualizareScript : MonoBehaviour
{
    #region Properties
    /// <summary>
    /// Referinta la textul pentru Dobanda
    /// </summary>
    public GameObject Dobanda;

    /// <summary>
    /// Referinta la textul pentru Perioada
    /// </summary>
    public GameObject Perioada;

    /// <summary>
    /// Referinta la textul pentru Depozit
    /// </summary>
    public GameObject Depozit;

    /// <summary>
    /// Referinta la textul pentru DobandaAcumulata
    /// </summary>
    public GameObject DobandaAcumulata;

    /// <summary>
    /// Referinta la textul pentru Scadenta
    /// </summary>
    public GameObject Scadenta;
    #endregion
	
    #region Events
	
	/// <summary>
    /// Eveniment apelat la crearea scenei
    /// </summary>
	private void Start()
    {
        // With no RON savings account there is nothing to show, so the screen returns to the main
        // bank scene instead.
        Account account = GameControl.instance.GetAccount(Account.AccountType.Economii, Account.CurrencyType.RON);
        if (account != null)
        {
            if (Dobanda != null)
            {
                // The rate table is indexed from zero while noMonths starts at one, so a 3-month
                // deposit reads entry 2.
                Dobanda.GetComponent<Text>().text = UtilityScripts.Format(GameConfig.DobanziTuDecizi[account.noMonths - 1]) + " %";
            }
            if (Perioada != null)
            {
                Perioada.GetComponent<Text>().text = account.noMonths + ((account.noMonths == 1) ? " lunǎ" : " luni");
            }
            if (Depozit != null)
            {
                Depozit.GetComponent<Text>().text = UtilityScripts.Format(account.amount) + " Lei";
            }
            if (DobandaAcumulata != null)
            {
                // Shows the amount at maturity, not the interest alone: 500 lei at interest 4
                // shows 520 lei.
                DobandaAcumulata.GetComponent<Text>().text = UtilityScripts.Format(account.amount * (1 + account.interest / 100)) + " Lei";
            }
            if (Scadenta != null)
            {
                // Months left until maturity, counted from the game's current month; 12 minus 9
                // gives 3 luni.
                int month = account.closeMonth - GameControl.instance.data.Luni;
                Scadenta.GetComponent<Text>().text = month + ((month == 1) ? " lunǎ" : " luni");
            }
        }
        else
        {
            UtilityScripts.staticChangeScene("Banca", false);
        }
    }
            #endregion
}

/*
 * Main bank screen. Start sends a player with no accounts to the account-opening scene, hides
 * currency exchange on the simple level, and shows the credit-details button image once a credit
 * exists. CreateCredit grants one credit built from GameConfig values the first time and opens the
 * credit-details scene on later presses. A message window reports the new credit, and closing it
 * swaps the button image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Banca - Ecran principal
/// </summary>
public class BancaScript : MonoBehaviour
{
    #region Properties
    /// <summary>
    /// Referinta la butonul Credit
    /// </summary>
    public GameObject CreditButton;

    /// <summary>
    /// Referinta la butonul Extras Cont
    /// </summary>
    public GameObject StatementButton;

    /// <summary>
    /// Referinta la butonul Cont Economii
    /// </summary>
    public GameObject SavingsButton;

    /// <summary>
    /// Referinta la butonul Schimb Valutar
    /// </summary>
    public GameObject ExchangeButton;

    /// <summary>
    /// Referinta la Mesajul
    /// </summary>
    public GameObject MessageWindow;
    #endregion

    #region Events
    /// <summary>
    /// Eveniment apelat la crearea scenei
    /// </summary>
    void Start()
    {
        // A null or empty account list sends the player to account opening. The loaded scene takes
        // over only after this frame, so the credit check below still runs.
        if (GameControl.instance.data.accounts == null || GameControl.instance.data.accounts.Count == 0)
        {
            SceneManager.LoadScene("Banca Deschidere Cont");
        }
        else if (GameControl.instance.data.IsSimple() && ExchangeButton != null)
        {
            ExchangeButton.SetActive(false);
        }
        if (GameControl.instance.data.Credit != null)
        {
            // With a credit already taken, the button shows the details image from the start.
            CreditButton.GetComponent<Image>().sprite = UtilityScripts.LoadSprite("Credit Detalii");
        }
    }
    #endregion

    #region Credit
    /// <summary>
    /// Acorda un credit nou sau deschide detaliile creditului existent
    /// </summary>
    public void CreateCredit()
    {
        if (GameControl.instance.data.Credit == null)
        {
            Credit credit = new Credit();
            credit.amount = GameConfig.CreditAmount;
            credit.interest = GameConfig.CreditInterest;
            credit.months = GameConfig.CreditMonths;
            Account account = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
            // The credit is added to both the opening and closing balance of the current lei month
            // and to Bani. This keeps the statement's computed balance equal to Bani without a
            // separate credit line.
            account.currentRecord.soldInitial += credit.amount;
            account.currentRecord.soldFinal += credit.amount;
            GameControl.instance.data.Credit = credit;
            GameControl.instance.data.Bani += credit.amount;
            GameControl.instance.Save();
            ShowNewCreditMessage();
        }
        else
        {
            SceneManager.LoadScene("Banca Accesare Credit");
        }
    }

    private void ShowNewCreditMessage()
    {
        if (MessageWindow != null)
        {
            GameObject messageWindow = Instantiate(MessageWindow) as GameObject;
            MessageWindowScript mws = messageWindow.GetComponent<MessageWindowScript>();
            string Text = GameConfig.BankNewCreditText;
            if (GameControl.instance.data.Credit != null)
            {
                Text = Text.Replace("[amount]", UtilityScripts.Format(GameControl.instance.data.Credit.amount));
                // The interest is stored as a fraction and shown as a percentage: 0.05 is shown as
                // 5.
                Text = Text.Replace("[interest]", UtilityScripts.Format(GameControl.instance.data.Credit.interest * 100));
                Text = Text.Replace("[months]", GameControl.instance.data.Credit.months.ToString());
            }
            mws.Message = Text;
            mws.MessageType = MessageWindowScript._MessageType.Information;
            // The button image changes only after the message closes; if no MessageWindow is set,
            // it changes on the next Start.
            mws.MethodContinue += CreditContinue;
            messageWindow.transform.SetParent(transform, false);
        }
    }

    /// <summary>
    /// Metoda apelata la inchiderea mesajului pentru credit nou
    /// </summary>
    public void CreditContinue()
    {
        CreditButton.GetComponent<Image>().sprite = UtilityScripts.LoadSprite("Credit Detalii");
    }
    #endregion
}

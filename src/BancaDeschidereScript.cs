using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Banca - Deschidere Cont
/// </summary>
public class BancaDeschidereScript : MonoBehaviour
{
    #region Properties
    /// <summary>
    /// Referinta la Mesajul
    /// </summary>
    public GameObject MessageWindow;

    /// <summary>
    /// Referinta la Butonul Next
    /// </summary>
    public GameObject NextButton;

    /// <summary>
    /// Referinta la RON
    /// </summary>
    public GameObject RON;

    /// <summary>
    /// Referinta la EUR
    /// </summary>
    public GameObject EUR;
    #endregion

    #region Private
    /// <summary>
    /// Referinta la UtilityScripts
    /// </summary>
    private UtilityScripts utilityScripts;

    /// <summary>
    /// Variabile pentru a indica situatiile in care RON sau EUR au fost selectate
    /// </summary>
    private bool ronSelected, eurSelected;
    #endregion

    #region Events
    /// <summary>
    /// Start is called before the first frame update
    /// </summary>
    void Start()
    {
        // The RON and EUR handlers call utilityScripts without a null check, so this object must
        // exist in the scene.
        GameObject utilityScriptsObject = GameObject.Find("UtilityScripts");
        if (utilityScriptsObject!=null)
        {
            utilityScripts = utilityScriptsObject.GetComponent<UtilityScripts>();
        }
        // Next stays hidden until the required accounts have been opened.
        if (NextButton != null) { NextButton.SetActive(false); }
        ronSelected = false;
        eurSelected = false;
        // In the simple level only the RON account is offered, so the EUR button is hidden.
        if (GameControl.instance.data.Nivel == GameData.NivelType.Simplu)
        {
            GameObject curentEUR = GameObject.Find("CurentEUR");
            if (curentEUR != null)
            {
                curentEUR.SetActive(false);
            }
        }
        ShowAccountsMessage();
    }

    

    #endregion

    #region Open Buttons
    /// <summary>
    /// Comanda de deschidere a contului curent in RON
    /// </summary>
    public void DeschideContCurentRON()
    {
        // The flag is set even when CreateAccount returns null, so each button opens at most one
        // account per scene visit.
        if(ronSelected==false)
        {
			UtilityScripts.PlaySound("20 felicitari");
			Account account = GameControl.instance.CreateAccount(Account.AccountType.Current, Account.CurrencyType.RON);
            utilityScripts.showTextButtonOutlineByGender(false);
            ronSelected = true;
            if (account != null)
            {
                if (RON != null)
                {
                    Text text = RON.GetComponent<Text>();
                    // Orange marks the currency as already opened.
                    text.color = new Color(1, 0.6f, 0);
                }
                ShowNewAccountMessage(account);
                // In the simple level RON alone unlocks Next; in the complex level EUR must also
                // be open.
                if ((GameControl.instance.data.Nivel == GameData.NivelType.Simplu && NextButton!=null)||eurSelected==true)
                {
                    NextButton.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Comanda de deschidere a contului curent in EUR
    /// </summary>
    public void DeschideContCurentEUR()
    {
        if (eurSelected == false)
        {
            Account account = GameControl.instance.CreateAccount(Account.AccountType.Current, Account.CurrencyType.EUR);
            utilityScripts.showTextButtonOutlineByGender(false);
            eurSelected = true;
            if (account != null)
            {
                if (EUR != null)
                {
                    Text text = EUR.GetComponent<Text>();
                    text.color = new Color(1, 0.6f, 0);
                }
                ShowNewAccountMessage(account);
                // Next shows only once RON is open too.
                if (NextButton != null && ronSelected == true)
                {
                    NextButton.SetActive(true);
                }
            }
        }
    }
    #endregion

    #region Messages
    /// <summary>
    /// Shows the new account number by replacing the [number] marker in the configured text.
    /// </summary>
    private void ShowNewAccountMessage(Account account)
    {
        if (MessageWindow != null)
        {
            GameObject messageWindow = Instantiate(MessageWindow) as GameObject;
            MessageWindowScript mws = messageWindow.GetComponent<MessageWindowScript>();
            string Text = GameConfig.BankNewAccountText;
            Text = Text.Replace("[number]", account.iban);
            mws.Message = Text;
            mws.MessageType = MessageWindowScript._MessageType.Information;
            messageWindow.transform.SetParent(transform, false);
        }
    }

    /// <summary>
    /// Shows the opening instructions; the text depends on the level.
    /// </summary>
    private void ShowAccountsMessage()
    {
        //Afisare mesaj pentru deschiderea conturilor
        if (MessageWindow != null)
        {
            GameObject messageWindow = Instantiate(MessageWindow) as GameObject;
            MessageWindowScript mws = messageWindow.GetComponent<MessageWindowScript>();
            if(GameControl.instance.data.Nivel == GameData.NivelType.Simplu)
            {
                mws.Message = GameConfig.BankInitialOpenAccountsTextSimple;
            }
            else
            {
                mws.Message = GameConfig.BankInitialOpenAccountsTextComplex;
            }
            mws.MessageType = MessageWindowScript._MessageType.Information;
            messageWindow.transform.SetParent(transform, false);
        }
    }
    #endregion

    #region Go to next scene
    /// <summary>
    /// Verifica deschiderea conturilor
    /// </summary>
    public void CheckAccounts()
    {
        // Leaves only once RON is open; EUR is required only in the complex level, so in the
        // simple level RON alone passes.
        if (ronSelected == true &&
           (GameControl.instance.data.Nivel != GameData.NivelType.Complex || eurSelected == true))
        {
            if (utilityScripts != null)
            {
                utilityScripts.changeScene("Banca");
            }
        }
        else
        {
            //Mesaj
            ShowAccountsMessage();
        }
    }
    #endregion
}

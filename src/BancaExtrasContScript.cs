using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Banca - Extras Cont - Script
/// </summary>
public class BancaExtrasContScript : MonoBehaviour
{
    #region Properties
    /// <summary>
    /// Referinta la ArrowLeft
    /// </summary>
    public GameObject ArrowLeft;

    /// <summary>
    /// Referinta la ArrowRight
    /// </summary>
    public GameObject ArrowRight;

    /// <summary>
    /// Referinta la ButtonRON
    /// </summary>
    public GameObject ButtonRON;

    /// <summary>
    /// Referinta la ButtonEUR
    /// </summary>
    public GameObject ButtonEUR;

    /// <summary>
    /// Referinta la Title
    /// </summary>
    public GameObject Title;

    /// <summary>
    /// Referinta la TexteRON
    /// </summary>
    public GameObject TexteRON;

    /// <summary>
    /// Referinta la TexteEUR
    /// </summary>
    public GameObject TexteEUR;

    /// <summary>
    /// Referinta la SumaSoldInitial
    /// </summary>
    public GameObject SumaSoldInitial;

    /// <summary>
    /// Referinta la SumaProduse
    /// </summary>
    public GameObject SumaProduse;

    /// <summary>
    /// Referinta la SumaStelute
    /// </summary>
    public GameObject SumaStelute;

    /// <summary>
    /// Referinta la SumaMaterial
    /// </summary>
    public GameObject SumaMaterial;

    /// <summary>
    /// Referinta la SumaChirie
    /// </summary>
    public GameObject SumaChirie;

    /// <summary>
    /// Referinta la SumaUtilitati
    /// </summary>
    public GameObject SumaUtilitati;

    /// <summary>
    /// Referinta la SumaMaterialeCuratenie
    /// </summary>
    public GameObject SumaMaterialeCuratenie;

    /// <summary>
    /// Referinta la SumaRambursCredit
    /// </summary>
    public GameObject SumaRambursCredit;

    /// <summary>
    /// Referinta la SumaSalarii
    /// </summary>
    public GameObject SumaSalarii;

    /// <summary>
    /// Referinta la SumaSchimbValutar
    /// </summary>
    public GameObject SumaSchimbValutar;

    /// <summary>
    /// Referinta la SumaContEconomiiPlati
    /// </summary>
    public GameObject SumaContEconomiiPlati;

    /// <summary>
    /// Referinta la SumaContEconomiiIncasari
    /// </summary>
    public GameObject SumaContEconomiiIncasari;

    /// <summary>
    /// Referinta la SumaContEconomiiDobanzi
    /// </summary>
    public GameObject SumaContEconomiiDobanzi;

    /// <summary>
    /// Referinta la SumaAltelePlati
    /// </summary>
    public GameObject SumaAltelePlati;

    /// <summary>
    /// Referinta la SumaAlteleIncasari
    /// </summary>
    public GameObject SumaAlteleIncasari;

    /// <summary>
    /// Referinta la SumaSoldFinal
    /// </summary>
    public GameObject SumaSoldFinal;

    /// <summary>
    /// Referinta la SumaSoldInitialEUR
    /// </summary>
    public GameObject SumaSoldInitialEUR;

    /// <summary>
    /// Referinta la SumaVenituriEUR
    /// </summary>
    public GameObject SumaVenituriEUR;

    /// <summary>
    /// Referinta la SumaSchimbValutarEUR
    /// </summary>
    public GameObject SumaSchimbValutarEUR;

    /// <summary>
    /// Referinta la SumaSoldFinalEUR
    /// </summary>
    public GameObject SumaSoldFinalEUR;
    #endregion
    #region Private
    /// <summary>
    /// 1 shows the current month, 2 shows totals over all records.
    /// </summary>
    private int page;
    /// <summary>
    /// Chooses which current account the statement reads and which set of texts is visible.
    /// </summary>
    private bool isRON;

    private Color EnableColor = new Color(1, 1, 1, 1);
    private Color EnableBorder = new Color(0.47f, 0.79f, 0.16f, 1);
    private Color DisableColor = new Color(0.6f, 0.6f, 0.6f, 1);
    private Color DisableBorder = new Color(0.3f, 0.51f, 0.1f, 1);
    #endregion

    #region Events

    /// <summary>
    /// Eveniment apelat la crearea scenei
    /// </summary>
    void Start()
    {
        // Always opens on the current month of the RON account.
        page = 1;
        EnableLeftArrow(false);
        EnableRightArrow(true);
        ShowRON();
        // The simple level has no EUR account, so the currency switch is hidden.
        if (GameControl.instance.data.IsSimple())
        {
            ButtonRON.SetActive(false);
            ButtonEUR.SetActive(false);
        }
    }
    #endregion
    #region LeftRight
    /// <summary>
    /// Activeaza/Dezactiveaza sageata stanga
    /// </summary>
    /// <param name="status"></param>
    private void EnableLeftArrow(bool status)
    {
        if (ArrowLeft != null)
        {
            Image arrow = ArrowLeft.GetComponent<Image>();
            if (arrow != null)
            {
                // The sprite suffix is inverted: status true loads the "Disabled" image.
                arrow.sprite = UtilityScripts.LoadSprite(@"Btn Extras Ultima " + ((!status) ? "Enabled" : "Disabled"));
            }
        }
    }

    /// <summary>
    /// Activeaza/Dezactiveaza sageata dreapta
    /// </summary>
    /// <param name="status"></param>
    private void EnableRightArrow(bool status)
    {
        if (ArrowRight != null)
        {
            Image arrow = ArrowRight.GetComponent<Image>();
            if (arrow != null)
            {
                // Same inverted naming as the left arrow.
                arrow.sprite = UtilityScripts.LoadSprite(@"Btn Extras Inceput " + ((!status) ? "Enabled" : "Disabled"));
            }
        }
    }

    /// <summary>
    /// Metoda apelata la apasarea butonului sageata stanga
    /// </summary>
    public void ShowLeft()
    {
        // Only two pages exist, so the left arrow does nothing on page 1 apart from refreshing the
        // view.
        if (page == 2)
        {
            page = 1;
            EnableLeftArrow(false);
            EnableRightArrow(true);
        }
        UpdateExtras();
    }

    /// <summary>
    /// Metoda apelata la apasarea butonului sageata dreapta
    /// </summary>
    public void ShowRight()
    {
        // On page 2 the right arrow only refreshes the view.
        if (page == 1)
        {
            page = 2;
            EnableLeftArrow(true);
            EnableRightArrow(false);
        }
        UpdateExtras();
    }
    #endregion
    #region EUR/RON
    /// <summary>
    /// Metoda apelata la apasarea butonului RON
    /// </summary>
    public void ShowRON()
    {
        isRON = true;
        TexteRON.SetActive(true);
        TexteEUR.SetActive(false);
        EnableButton(ButtonRON, true);
        EnableButton(ButtonEUR, false);
        UpdateExtras();
    }

    /// <summary>
    /// Metoda apelata la apasarea butonului EUR
    /// </summary>
    public void ShowEUR()
    {
        isRON = false;
        TexteRON.SetActive(false);
        TexteEUR.SetActive(true);
        EnableButton(ButtonRON, false);
        EnableButton(ButtonEUR, true);
        UpdateExtras();
    }

    /// <summary>
    /// Activeaza un buton in functie de status
    /// </summary>
    /// <param name="button"></param>
    /// <param name="enabled"></param>
    private void EnableButton(GameObject button, bool enabled)
    {
        //Enable text
        if (button != null)
        {
            Text buttonText = button.GetComponent<Text>();
            if (buttonText != null)
            {
                buttonText.color = (enabled ? EnableColor : DisableColor);
            }
            //Enable border
            Outline buttonOutline = button.GetComponent<Outline>();
            if (buttonOutline != null)
            {
                buttonOutline.effectColor = (enabled ? EnableBorder : DisableBorder);
            }
        }
    }

    /// <summary>
    /// Actualizare extras cont
    /// </summary>
    private void UpdateExtras()
    {
        decimal soldInitial = 0;
        decimal produse = 0;
        decimal stelute = 0;
        decimal materiale = 0;
        decimal chirie = 0;
        decimal utilitati = 0;
        decimal curatenie = 0;
        decimal rataCredit = 0;
        decimal salarii = 0;
        decimal economii = 0;
        decimal dobanzi = 0;
        decimal altele = 0;
        decimal schimbValutar = 0;

        decimal soldFinal = 0;

        // Without an account every amount stays 0.
        Account account = GameControl.instance.GetAccount(Account.AccountType.Current,
                                (isRON ? Account.CurrencyType.RON : Account.CurrencyType.EUR));
        if(account!=null)
        {
            //Luna curenta
            if(account.currentRecord!=null)
            {
                // Loads the current month first; on page 2 these values are replaced by the totals
                // below.
                soldInitial = account.currentRecord.soldInitial;
                produse = account.currentRecord.produse;
                stelute = account.currentRecord.stelute;
                materiale = account.currentRecord.materiale;
                chirie = account.currentRecord.chirie;
                utilitati = account.currentRecord.utilitati;
                curatenie = account.currentRecord.curatenie;
                rataCredit = account.currentRecord.rataCredit;
                salarii = account.currentRecord.salarii;
                economii = account.currentRecord.economii;
                dobanzi = account.currentRecord.dobanzi;
                altele = account.currentRecord.altele;
                schimbValutar = account.currentRecord.schimbValutar;
            }

            // The current-month title is set only inside this block, so with no account the
            // previous title stays.
            if (page == 1)
            {
                SetText(Title, GameConfig.ExtrasContTitluUltimaLuna);
            }
            else //Total
            {
                SetText(Title, GameConfig.ExtrasContTitluTotal);
                // Total view: the opening balance is taken from the first record, and every flow
                // is summed over all records.
                if (account.records != null && account.records.Count>0)
                {
                    // If records is empty, the current-month values stay in place under the total
                    // title.
                    soldInitial = account.records[0].soldInitial;
                    foreach(Record record in account.records)
                    {
                        produse += record.produse;
                        stelute += record.stelute;
                        materiale += record.materiale;
                        chirie += record.chirie;
                        utilitati += record.utilitati;
                        curatenie += record.curatenie;
                        rataCredit += record.rataCredit;
                        salarii += record.salarii;
                        economii += record.economii;
                        dobanzi += record.dobanzi;
                        altele += record.altele;
                        schimbValutar += record.schimbValutar;
                    }
                }
            }
        }
        //Calcul Sold final
        soldFinal = soldInitial + produse + stelute + (isRON ? 1 : -1) * schimbValutar - materiale - chirie - utilitati - rataCredit - curatenie -
                    salarii - economii + dobanzi + altele;

        //Set text
        if(isRON)
        {
            //Se foloseste pentru a regla fiecare lei pentru a se potrivi cu analitica contului
            if(soldFinal!=GameControl.instance.data.Bani)
            {
                // If the computed balance is 140 and Bani is 138, diff is 2, so with nothing else
                // recorded "other" shows -2 and the balance shows 138.
                decimal diff = soldFinal - GameControl.instance.data.Bani;
                // The difference is taken off the recorded "other" amount, so the lines sum to Bani.
                altele -= diff;
                soldFinal = soldFinal - diff;
            }

            SetText(SumaSoldInitial, UtilityScripts.Format(soldInitial));
            SetText(SumaProduse, UtilityScripts.Format(produse));
            SetText(SumaStelute, UtilityScripts.Format(stelute));
            SetText(SumaMaterial, UtilityScripts.Format(materiale));
            SetText(SumaChirie, UtilityScripts.Format(chirie));
            SetText(SumaUtilitati, UtilityScripts.Format(utilitati));
            SetText(SumaMaterialeCuratenie, UtilityScripts.Format(curatenie));
            SetText(SumaRambursCredit, UtilityScripts.Format(rataCredit));
            SetText(SumaSalarii, UtilityScripts.Format(salarii));
            SetText(SumaSchimbValutar, UtilityScripts.Format(schimbValutar));
            //Economii
            if (economii <= 0)
            {
                // Money put into savings lowers the balance, so a positive savings flow is shown
                // in the payments column and a negative one in the receipts column.
                SumaContEconomiiPlati.SetActive(false);
                SumaContEconomiiIncasari.SetActive(true);
                SetText(SumaContEconomiiIncasari, UtilityScripts.Format(economii));
            }
            else
            {
                SumaContEconomiiIncasari.SetActive(false);
                SumaContEconomiiPlati.SetActive(true);
                SetText(SumaContEconomiiPlati, UtilityScripts.Format(economii));
            }
            SetText(SumaContEconomiiDobanzi, UtilityScripts.Format(dobanzi));
            //Altele
            if (altele >= 0)
            {
                SumaAltelePlati.SetActive(false);
                SumaAlteleIncasari.SetActive(true);
                SetText(SumaAlteleIncasari, UtilityScripts.Format(altele));
            }
            else
            {
                SumaAlteleIncasari.SetActive(false);
                SumaAltelePlati.SetActive(true);
                SetText(SumaAltelePlati, UtilityScripts.Format(altele));
            }
            SetText(SumaSoldFinal, UtilityScripts.Format(soldFinal));
        }
        else //EUR
        {
            // The EUR statement only shows income and exchange, and its final balance is not
            // adjusted against BaniEUR.
            SetText(SumaSoldInitialEUR, UtilityScripts.Format(soldInitial));
            SetText(SumaVenituriEUR, UtilityScripts.Format(produse));
            SetText(SumaSchimbValutarEUR, UtilityScripts.Format(schimbValutar));
            SetText(SumaSoldFinalEUR, UtilityScripts.Format(soldFinal));
        }
    }

    /// <summary>
    /// Metoda pentru a seta o valoare text
    /// </summary>
    /// <param name="go"></param>
    /// <param name="txt"></param>
    private void SetText(GameObject go, string txt)
    {
        if (go != null)
        {
            Text gameObjectText = go.GetComponent<Text>();
            if (gameObjectText != null)
            {
                gameObjectText.text = txt;
            }
        }
    }
    #endregion
}

/*
 * Holds all saved game state: flags, wallets, stars, month count, quiz tallies, accounts, the
 * product being made and the stock for sale or sold. Setters of the wallet, star and month
 * properties also write the new value into UI Text objects found by name, so game logic updates
 * the screen just by assigning. Collections are created by their getters when null, as they may be
 * after construction or loading.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class GameData 
{
    #region Variabile
    
    #region Variabile basic
    
    /// <summary>
    /// Set when the twelfth month passes; CalculateData then keeps the player on the end scene.
    /// </summary>
    public bool GameCompleted;
    public bool isNew, isRentPaid, isSewingMachineBought, isToolSetBought;
    /// <summary>
    /// Last time a month was checked; CalculateData compares the current time against it.
    /// </summary>
    public DateTime gameLastAccessTime;

    /// <summary>
    /// Backing fields for Bani, BaniEUR and Stele; assigning them directly skips the UI update.
    /// </summary>
    private decimal bani, baniEUR;
    private int stele;
    /// <summary>
    /// Public, so writing luni directly skips the Luni setter's label and progress bar update.
    /// </summary>
    public int luni;

    public int ExercitiiCorecte,
               ExercitiiGresite;

    /// <summary>
    /// Null until the first account lookup or creation, when GameControl creates the list.
    /// </summary>
    public List<Account> accounts;
    #endregion
    #region Enums
    [Serializable]
    public enum NivelType
    {
        None,
        Simplu,
        Complex
    };

    [Serializable]
    public enum PersonajType
    {
        None,
        Baiat,
        Fata
    };
    #endregion

    #region Detalii Barbat/Femeie
    public PersonajType Personaj
    {
        get;
        set;
    }
    public NivelType Nivel
    {
        get;
        set;
    }
    #endregion

    #region Detalii produs
    private int[] totalConsumabil;
    /// <summary>
    /// Two counters, indexed 0 and 1, created on first access.
    /// </summary>
    public int[] TotalConsumabil
    {
        get
        {
            if (totalConsumabil == null)
                totalConsumabil = new int[2];
            return totalConsumabil;
        }
    }
    public int TotalAccesorii;

    public Thing CurrentThing;

    /// <summary>
    /// Null means no credit; otherwise PayCredit charges it every month.
    /// </summary>
    public Credit Credit
    {
        get;
        set;
    }
    #endregion
    #region Thing storage
    private List<Thing> productsToSell;
    public List<Thing> ProductsToSell
    {
        get
        {
            if (productsToSell == null)
                productsToSell = new List<Thing>();
            return productsToSell;
        }
        set
        {
            productsToSell = value;
        }
    }

    private List<Thing> productsSold;
    public List<Thing> ProductsSold
    {
        get
        {
            if (productsSold == null)
                productsSold = new List<Thing>();
            return productsSold;
        }
        set
        {
            productsSold = value;
        }
    }
    #endregion

    #region sound
    public Dictionary<string, bool> soundPlayed;
    /// <summary>
    /// Returns the public field above, creating it on first read.
    /// </summary>
    public Dictionary<string, bool> SoundPlayed
    {
        get
        {
            if (soundPlayed == null)
            {
                soundPlayed = new Dictionary<string, bool>();
            }
            return soundPlayed;
        }
    }

    /// <summary>
    /// Music volume that GameControl applies to the shared AudioSource.
    /// </summary>
    public float gameVolume = 0.2f;
    #endregion

    #endregion

    #region Proprietati
    /// <summary>
    /// Setting the RON wallet also writes the formatted amount into the Numar Bani text when that
    /// object is in the scene.
    /// </summary>
    public decimal Bani
    {
        get { return bani; }
        set {
                bani = value;
                GameObject GameObjectNrBani = GameObject.Find("Numar Bani");
                if (GameObjectNrBani != null)
                {
                    Text textNrBani = GameObjectNrBani.GetComponent<Text>();
                    if (textNrBani != null)
                    {
                        textNrBani.text = UtilityScripts.Format(bani);
                    }
                }
            } }
    public decimal BaniEUR
    {
        get { return baniEUR; }
        set
        {
            baniEUR = value;
            GameObject GameObjectNrBaniEUR = GameObject.Find("Numar Bani EUR");
            if (GameObjectNrBaniEUR != null)
            {
                Text textNrBani = GameObjectNrBaniEUR.GetComponent<Text>();
                if (textNrBani != null)
                {
                    textNrBani.text = UtilityScripts.Format(baniEUR);
                }
            }
        }
    }
    
    /// <summary>
    /// Reaching StarsConvertTotal plays a sound and starts the banknote animation when the
    /// interface object is present; ConvertStarsAnimationEnded later turns the stars into money.
    /// The counter display is refreshed on every assignment.
    /// </summary>
    public int Stele
    {
        get { return stele; }
        set {
                this.stele = value;
                if (this.stele >= GameConfig.StarsConvertTotal)
                {
                    GameObject interfata = GameObject.Find("Interfata");
                    if (interfata != null)
                    {
                        InterfaceScript script = interfata.GetComponent<InterfaceScript>();
                        if (script != null)
                        {
                            UtilityScripts.PlaySound("43 dupa fapta");
                            script.StartBancnota10Animation();
                        }
                    }
                }
                UpdateStarsAmount();

            }
    }
    /// <summary>
    /// Called when the banknote animation ends. It hides the banknote, adds StarsConvertAmount to
    /// the RON wallet, resets stars to zero and books the amount as stelute on the RON current
    /// account, which must exist.
    /// </summary>
    public void ConvertStarsAnimationEnded()
    {
        GameObject go = GameObject.Find("Bancnota10");
        if (go != null)
        {
            go.SetActive(false);
        }

        Bani += GameConfig.StarsConvertAmount;
        this.stele = 0;
        UpdateStarsAmount();

        // convert to money to current account
        Account account = GameControl.instance.GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
        account.currentRecord.stelute += GameConfig.StarsConvertAmount;
        GameControl.instance.Save();
    }
    public void UpdateStarsAmount()
    {
        GameObject GameObjectNrStele = GameObject.Find("Numar Stele");
        if (GameObjectNrStele != null)
        {
            Text textNrStele = GameObjectNrStele.GetComponent<Text>();
            if (textNrStele != null)
            {
                // Shown as current over total, for example 7/10 with a total of 10.
                textNrStele.text = string.Format("{0}/{1}", this.stele.ToString(), GameConfig.StarsConvertTotal);
            }
        }
    }

    public int Luni
    {
        get { return luni; }
        set {
                luni = value;
                GameObject GameObjectNrLuni = GameObject.Find("Numar Luni");
                if (GameObjectNrLuni != null)
                {
                    Text textNrLuni = GameObjectNrLuni.GetComponent<Text>();
                    if (textNrLuni != null)
                    {
                        textNrLuni.text = UtilityScripts.Format(luni);
                    }

                    // update progress bar
                    GameObject ProgressBar = GameObjectNrLuni.transform.parent.gameObject;
                    Image progressBarImage = ProgressBar.GetComponent<Image>();
                    if (progressBarImage != null)
                    {
                        // Fill is the share of the 12 months: month 6 gives 0.5. The parent of the
                        // month label must carry the Image.
                        progressBarImage.fillAmount = (float)luni/12;
                    }

                }
            }
    }
    #endregion

    public bool IsSimple()
    {
        return Nivel == GameData.NivelType.Simplu;
    }

    public bool IsComplex()
    {
        return Nivel == GameData.NivelType.Complex;
    }
}

/*
 * Runs the game's persistent state as a singleton that survives scene changes and holds one
 * GameData. At start it loads the binary save. CalculateData then sells products whose waiting
 * time has passed and, once a new day (or in development a short span) has begun, advances one
 * month. In that month the savings deposit, workshop rent and credit are settled, then every
 * account's month is closed into its records. Accounts are found by type and currency and created
 * on demand, and wallet amounts in GameData and record fields in the accounts are updated side by
 * side.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances hand work to it and destroy themselves.
    /// </summary>
    public static GameControl instance;
    public GameData data;
     // audio
    static AudioSource audioSource = null;
    /// <summary>
    /// Static, like the audio source above, so the clip and source outlive scene changes and belong
    /// to no single instance; musicPlaying tests the source.
    /// </summary>
    static AudioClip musicClip = null;

    /// <summary>
    /// Replaces all game data with fresh defaults and saves them, dropping accounts, products and
    /// progress.
    /// </summary>
    public void ResetGame()
    {
        InitData();
    }

    /// <summary>
    /// Returns the existing account with this type and currency if there is one, so repeated calls
    /// with the same pair give the same account; otherwise builds, stores and saves a new one.
    /// </summary>
    public Account CreateAccount(Account.AccountType type, Account.CurrencyType currency)
    {
        if (data.accounts == null)
            data.accounts = new List<Account>();

        Account account = GetAccount(type, currency);
        if (account == null)
        {
            account = new Account();
            account.currentRecord = new Record();
            account.records = new List<Record>();

            account.type = type;
            account.currency = currency;
            account.iban = GenerateAccountIBAN(type, currency);

            // Only the RON current account starts funded with the initial money, and only it
            // resets the RON wallet to match; every other new account starts at zero.
            if (currency == Account.CurrencyType.RON && type == Account.AccountType.Current)
            {
                account.amount = GameConfig.InitMoney; // We want full access to the initial money from the account ... in the game account
                account.currentRecord.soldInitial = GameConfig.InitMoney;
                account.currentRecord.soldFinal = GameConfig.InitMoney;
            }
            else
            {
                account.amount = 0;
                account.currentRecord.soldInitial = 0;
                account.currentRecord.soldFinal = 0;
            }
            account.interest = 0;
            // Default term of 12 months: CheckDeposit pays out a RON savings account when
            // currentMonth reaches noMonths.
            account.noMonths = 12;
            account.openMonth = 1;
            account.closeMonth = 12;
            account.currentMonth = 0;

            account.autoExtension = false;
            account.capitalization = false;

            data.accounts.Add(account);
            if (currency == Account.CurrencyType.RON && type == Account.AccountType.Current)
            {
                data.Bani = account.amount;
            }

            Save();
        }

        return account;
    }
    /// <summary>
    /// Builds a display IBAN from the fixed prefix, three groups of four random digits and a
    /// currency suffix, for example RO42 BUCU 0381 5527 9046 1RON.
    /// </summary>
    string GenerateAccountIBAN(Account.AccountType type, Account.CurrencyType currency)
    {
        // RO42 BUCU 1234 1234 1234 1RON
        System.Random rnd = new System.Random();
        string iban = "RO42 BUCU";
        for (int i = 0; i < 3; i++ )
        {
            iban += " ";
            for (int j = 0; j < 4; j++)
            {
                iban = iban + rnd.Next(10);
            }
        }
        if (currency == Account.CurrencyType.RON)
        {
            iban += " 1RON";
        }
        if (currency == Account.CurrencyType.EUR)
        {
            iban += " 3EUR";
        }
        
        return iban;
    }
    /// <summary>
    /// Linear search returning the first account that matches both type and currency, or null. It
    /// also creates the list, so callers can add to it afterwards.
    /// </summary>
    public Account GetAccount(Account.AccountType type, Account.CurrencyType currency)
    {
        if (data.accounts == null)
            data.accounts = new List<Account>();

        foreach (Account account in data.accounts)
        {
            if (account.type == type && account.currency == currency)
            {
                return account;
            }
        }
        
        return null;
    }
    /// <summary>
    /// Changes only the RON wallet, not any account record, then saves; a negative value subtracts.
    /// Nothing happens while data is null.
    /// </summary>
    public void AddMoney(decimal money)
    {
        if (data != null)
        {
            data.Bani += money;
            Save();
        }
    }
    public void AddMoneyEUR(decimal money)
    {
        if (data != null)
        {
            data.BaniEUR += money;
            Save();
        }
    }
    /// <summary>
    /// Serializes the whole GameData with BinaryFormatter into gameInfo.dat under the persistent
    /// data path, replacing the previous file. Failures are only logged, so the game goes on with
    /// unsaved state.
    /// </summary>
    public void Save()
    {
        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Create(Application.persistentDataPath + "/gameInfo.dat");
            bf.Serialize(file, this.data);
            file.Close();
        }
        catch (Exception e )
        {
            Debug.LogError("Error saving gameInfo.dat: " + e.Message);
        }
    }
    /// <summary>
    /// Reads GameData back from the same file. A missing or unreadable file leads to InitData, so
    /// in those cases data holds fresh defaults.
    /// </summary>
    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/gameInfo.dat"))
        {
            FileStream file = null;
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                file = File.Open(Application.persistentDataPath + "/gameInfo.dat", FileMode.Open);
                this.data = (GameData)bf.Deserialize(file);
                file.Close();
            }
            catch(Exception e)
            {
                Debug.LogError("Error loading gameInfo.dat: " + e.Message);

                // The stream is closed before InitData, since an open handle could keep Save from
                // recreating the same file; any error while closing is ignored.
                try
                {
                    if (file != null)
                    {
                        file.Close();
                    }
                }
                catch(Exception)
                {
                }

                InitData();
            }

            // sound playing
            if (GetMusicAudioSource() != null)
            {
                // Applied only when a save file existed; the volume comes from the data just
                // loaded or reset.
                GetMusicAudioSource().volume = data.gameVolume;
            }

            // Quiz sets are parsed from the JSON texts in GameConfig into ExercitiiGrila objects,
            // and only on this branch.
            GameConfig.TestsGrilaSimplu = JsonUtility.FromJson<ExercitiiGrila>(GameConfig.TextsGrilaSimplu);
            GameConfig.TestsGrilaComplex = JsonUtility.FromJson<ExercitiiGrila>(GameConfig.TextsGrilaComplex);
        }
        else
        {
            InitData();
        }
    }
    /// <summary>
    /// Fresh state: starting money in both wallets, no stars, month 0, empty stock, no character,
    /// flagged as new. The access time is set to now, so the first month counts from here. Accounts
    /// stay null until CreateAccount or GetAccount makes the list.
    /// </summary>
    void InitData()
    {
        data = new GameData();

        data.gameLastAccessTime = DateTime.Now;
        data.Bani = GameConfig.InitMoney;
        data.BaniEUR = GameConfig.InitMoneyEUR;
        data.Stele = 0;
        data.Luni = 0;
        data.TotalConsumabil[0] = 0;
        data.TotalConsumabil[1] = 0;
        data.TotalAccesorii = 0;
        data.Personaj = GameData.PersonajType.None;
        data.isNew = true;
        data.isRentPaid = false;
        data.isSewingMachineBought = false;
        Save();
    }

    public void SellProducts() 
    {
        if (data != null)
        {
            if (data.ProductsToSell.Count > 0)
            {
                // Due products are collected first and removed in a second loop, because removing
                // from ProductsToSell while enumerating it would throw.
                List<Thing> productsToRemove = new List<Thing>();
                foreach (Thing product in data.ProductsToSell)
                {
                    TimeSpan diff = DateTime.Now - product.creationDate;
                    // Price levels above zero are kept as they are; level zero counts as 3, the
                    // middle level. Each level waits for its own MinutesToSell entry, at level - 1.
                    int priceIndex = (int)product.priceLevel > 0 ? (int)product.priceLevel : (int)GameConfig.PriceLevel.CORRECT;
                    // Outside development the wait is in minutes; in development the same
                    // MinutesToSell numbers are compared with seconds. Example: an entry of 30
                    // means 30 minutes live and 30 seconds in development.
                    if (!GameConfig.IsDevelopment && diff.TotalMinutes > GameConfig.MinutesToSell[priceIndex - 1])
                    {
                        productsToRemove.Add(product);
                    }
                    else if (GameConfig.IsDevelopment && diff.TotalSeconds > GameConfig.MinutesToSell[priceIndex - 1])
                    {
                        productsToRemove.Add(product);
                    }
                }

                // get accounts
                Account accountRON = GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
                // Looked up once for all sold products. Each sale adds to the wallet and to the
                // matching current account's produse, so an account must exist for every currency
                // being sold.
                Account accountEUR = GetAccount(Account.AccountType.Current, Account.CurrencyType.EUR);

                foreach (Thing product in productsToRemove)
                {
                    // Moved, not copied: the same product object goes into ProductsSold and leaves
                    // ProductsToSell.
                    data.ProductsSold.Add(product);
                    data.ProductsToSell.Remove(product);

                    // update money in account
                    if (product.isRON)
                    {
                        data.Bani += product.price;
                        accountRON.currentRecord.produse += product.price;
                    }
                    else
                    {
                        data.BaniEUR += product.price;
                        accountEUR.currentRecord.produse += product.price;
                    }
                }
            }

            // Saves even when nothing was sold.
            Save();
        }
    }

    /// <summary>
    /// Advances one game month. The order matters: deposit, rent and credit change the wallets
    /// first, and CalculateExtras then records those balances as each account's closing amount.
    /// </summary>
    private void TimePassed()
    {
        // increment time
        data.Luni++;

        // time for deposit
        CheckDeposit();

        // pay rent, etc
        PayRent();

        // pay credit
        PayCredit();

        CalculateExtras();

        // The game lasts 12 months. Reaching the twelfth marks it completed and moves to the end
        // scene, which CalculateData also enforces on later starts.
        if (data.Luni >= 12)
        {
            data.GameCompleted = true;
            UtilityScripts.staticChangeScene("Game Ended");
        }

        Save();
    }

    /// <summary>
    /// Counts the RON savings deposit's months and, when its term is reached, pays it into the RON
    /// wallet and removes it.
    /// </summary>
    private void CheckDeposit()
    {
        Account account = GetAccount(Account.AccountType.Economii, Account.CurrencyType.RON);
        if (account != null)
        {
            account.currentMonth++;
            if (account.currentMonth == account.noMonths)
            {
                // transfer from eonomii in current + interest
                decimal interest = (account.amount * account.interest / 100);
                // Interest is a percentage here: 1000 at interest 5 pays 1000 × 5 / 100 = 50, so
                // the wallet gains 1050.
                data.Bani += account.amount + interest;

                // update current record
                Account currentAccount = GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
                // The RON current account books the interest as income and the principal as a
                // negative economii entry; it must exist at this point.
                currentAccount.currentRecord.dobanzi += interest;
                currentAccount.currentRecord.economii -= account.amount;

                // delete it
                for (int i = 0; i < data.accounts.Count; i++)
                {
                    Account account2 = data.accounts[i];
                    if (account2.type == Account.AccountType.Economii && account2.currency == Account.CurrencyType.RON)
                    {
                        data.accounts.RemoveAt(i);
                        // Steps back after RemoveAt so the element shifted into slot i is checked
                        // too, which removes every RON savings account, not only the first.
                        i--;
                    }
                }
            }
        }

        // Saves every month, whether or not a deposit exists.
        Save();
    }

    /// <summary>
    /// Charges the workshop rent from the RON wallet each month once a tool set or sewing machine
    /// is owned. It is skipped entirely while no account exists.
    /// </summary>
    private void PayRent()
    {
        // test if any account is created
        if (data.accounts == null || data.accounts.Count == 0)
            return;

        // no rent to pay if no workspace bought
        if (!data.isToolSetBought && !data.isSewingMachineBought)
            return;

        data.Bani -= GameConfig.WorkshopRentAmount;

        // update value in account
        Account accountRON = GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
        if (accountRON != null)
        {
            if (accountRON.currentRecord == null)
                accountRON.currentRecord = new Record();
            // Assigned rather than added, so the record shows one rent payment per month.
            accountRON.currentRecord.chirie = GameConfig.WorkshopRentAmount;
            Save();
        }
    }

    /// <summary>
    /// Each month charges the full amount plus interest, split into 12. The interest is kept as a
    /// fraction. Example: 1200 at 0.1 gives 1200 × 1.1 / 12 = 110. The Credit months value is not
    /// used here.
    /// </summary>
    private void PayCredit()
    {
        if (data.Credit != null)
        {
            decimal creditLunar = data.Credit.amount * (1 + data.Credit.interest) / 12;
            data.Bani -= creditLunar;

            // update in account
            Account account = GetAccount(Account.AccountType.Current, Account.CurrencyType.RON);
            // The wallet has already been charged; only the record update depends on the RON
            // current account being present.
            if (account != null)
            {
                // Assigned like chirie, so each monthly record holds one instalment.
                account.currentRecord.rataCredit = creditLunar;
                Save();
            }
        }
    }

    /// <summary>
    /// Closes the month on every account. The EUR account's final balance is the EUR wallet; every
    /// other account's, savings included, is the RON wallet. After 12 records no new record is
    /// started and the last one stays current.
    /// </summary>
    private void CalculateExtras()
    {
        // test if any account is created
        if (data.accounts == null)
            return;

        foreach (Account account in data.accounts)
        {
            if (account.records == null)
                account.records = new List<Record>();
            if (account.currentRecord == null)
                account.currentRecord = new Record();

            // initialize current record
            decimal actualSold = account.currency == Account.CurrencyType.EUR ? data.BaniEUR : data.Bani;
            // The closing amount also becomes the next record's opening amount, so records chain:
            // soldFinal of one month equals soldInitial of the next.
            account.currentRecord.soldFinal = actualSold;
            // The record object itself is stored and then replaced as currentRecord below, so
            // later changes go into the new month.
            account.records.Add(account.currentRecord);

            if (account.records.Count < 12)
            {
                account.currentRecord = new Record();
                account.currentRecord.soldInitial = actualSold;
            }
        }
    }

    /// <summary>
    /// Appends every account's stored records to Assets/log.txt, numbered from 1 per account and
    /// labelled with the IBAN.
    /// </summary>
    private void DumpAccounts()
    {
        StreamWriter writer = new StreamWriter("Assets/log.txt", true);
        foreach (Account account in data.accounts)
        {
            int index = 1;
            foreach (Record record in account.records)
            {
                writer.WriteLine("[{0}] {1}", index++, account.iban);
                writer.WriteLine("     sold initial: {0}\n     produse: {1}\n     stelute: {2}\n     dobanzi: {3}\n     materiale: {4}\n     chirie: {5}\n     utilitati: {6}\n     curatenie: {7}\n     rata credit: {8}\n     salarii: {9}\n     schimb valutar: {10}\n     sold final: {11}\n", record.soldInitial, record.produse, record.stelute, record.dobanzi, record.materiale, record.chirie, record.utilitati, record.curatenie, record.rataCredit, record.salarii, record.schimbValutar, record.soldFinal);
            }
        }

        writer.Close();
    }

    /// <summary>
    /// Runs at startup and whenever a later GameControl wakes. It keeps completed games on the end
    /// scene, sells due products and advances at most one month per call.
    /// </summary>
    public void CalculateData()
    {
        if (data.GameCompleted)
        {
            // When already on the end scene, the method goes on to sell products and check the
            // time.
            if (SceneManager.GetActiveScene().name != "Game Ended")
            {
                UtilityScripts.staticChangeScene("Game Ended");

                return;
            }
        }
        
        // Product selling first
        SellProducts();

        // time has passed ... we time travel ?!
        DateTime currentTime = DateTime.Now;

        // Live, a month passes when the day of the month differs from the last access; in
        // development, when the Minutes part of the elapsed time exceeds 1. The access time is
        // updated before TimePassed runs.
        if ((!GameConfig.IsDevelopment && data.gameLastAccessTime.Day != currentTime.Day) 
            || (GameConfig.IsDevelopment && currentTime.Subtract(data.gameLastAccessTime).Minutes > 1))
        {
            data.gameLastAccessTime = currentTime;

            TimePassed();
        }
    }
    private void Awake()
    {
        InitialInit();
    }
    /// <summary>
    /// The first instance becomes the persistent singleton, starts the music, loads and updates
    /// data. Any later instance, such as one in a reloaded scene, only asks the existing instance
    /// to update and then destroys itself.
    /// </summary>
    public void InitialInit()
    {
        // Resets the time scale on every wake, including wakes of duplicate instances.
        Time.timeScale = 1;

        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;

            // Set on the current data before Load, which then replaces data with the saved or
            // fresh state.
            data.isNew = true;
            data.isRentPaid = false;
            
            // StartMusic runs before Load, so the volume it uses comes from data as it stands
            // then; Load sets the volume again when a save file exists.
            if (!musicPlaying)
            {
                StartMusic();
            }

            Load();
            CalculateData();
        }
        else
        {
            instance.CalculateData();

            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Fills data with the Fata character on the simple level, 200 of each stock item and a sample
    /// current thing. It also tops stock back to 200 whenever an item drops below 50.
    /// </summary>
    void MockData()
    {
        if (data.Personaj != GameData.PersonajType.Fata)
        {
            data.Personaj = GameData.PersonajType.Fata;
            data.Nivel = GameData.NivelType.Simplu;
            data.isNew = false;
            data.TotalConsumabil[0] = 200;
            data.TotalConsumabil[1] = 200;
            data.TotalAccesorii = 200;
            Save();
        }

        if (data.TotalAccesorii < 50)
            data.TotalAccesorii = 200;
        if (data.TotalConsumabil[0] < 50)
            data.TotalConsumabil[0] = 200;
        if (data.TotalConsumabil[1] < 50)
            data.TotalConsumabil[1] = 200;

        // mock thing
        if (data.CurrentThing == null)
        {
            data.CurrentThing = new Thing();
            data.CurrentThing.nrAccesorii = 0;
            data.CurrentThing.nrConsumabil1 = 4;
            data.CurrentThing.nrConsumabil2 = 7;
            data.CurrentThing.Material = "Material 3";
            data.CurrentThing.Model = "Rochie";
        }
    }

    #region music

    private bool musicPlaying
    {
        get { return audioSource != null; }
    }
    /// <summary>
    /// Loads the asset named music through ResourceDB and plays it looped on this object's
    /// AudioSource, or returns quietly when the asset is not found. Clip and source are both kept
    /// across scene loads.
    /// </summary>
    void StartMusic()
    {
        string assetNameToLoad = "music";

        ResourceItem ri = ResourceDB.GetAsset(assetNameToLoad);
        if (ri == null)
        {
            return;
        }

        UnityEngine.Object newAudioClip = Resources.Load(ri.ResourcesPath);
        if (newAudioClip == null)
        {
            return;
        }

        musicClip = (AudioClip)newAudioClip;

        audioSource = GetComponent<AudioSource>();

        DontDestroyOnLoad(musicClip);
        DontDestroyOnLoad(audioSource);
        audioSource.clip = musicClip;
        audioSource.loop = true;
        audioSource.volume = data.gameVolume;

        audioSource.Play();
    }
    public AudioSource GetMusicAudioSource()
    {
        return audioSource;
    }
    #endregion
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member declared here is static, yet the class itself is not marked static, so new
/// GameConfig() still compiles and yields an object that carries no instance state of its own.
/// </summary>
public class GameConfig
{
    /// <summary>
    /// Defaults to false; as a plain static field rather than a const, it can be switched at
    /// runtime, and the new value is seen at once by every piece of code that reads
    /// GameConfig.IsDevelopment.
    /// </summary>
    public static bool IsDevelopment = false;

    // magazin
    public static int StarsConvertTotal = 10; // cand hainutele costa 10 stele
    /// <summary>
    /// Has the same default of 10 as StarsConvertTotal; both are int fields, so they hold whole
    /// star counts only and cannot express a fraction of a star.
    /// </summary>
    public static int StarsConvertAmount = 10; // convertesti 10 stele in 10 lei

    // banca
    public static decimal InitMoney = 50;
    /// <summary>
    /// The euro balance starts at zero, and this is the only starting euro amount shown here; the
    /// complex variant has no InitMoneyEUR counterpart, even though its bank text asks for both lei
    /// and euro accounts.
    /// </summary>
    public static decimal InitMoneyEUR = 0;
    /// <summary>
    /// The credit on offer in the simple variant. It equals the gap between WorkshopMinimumAmount
    /// and InitMoney (200 − 50 = 150). That same difference is the kind of figure the [amount]
    /// token in WorkshopMoneyRequiredText stands for.
    /// </summary>
    public static decimal CreditAmount = 150;
    /// <summary>
    /// Stored as a fraction, not as a percent: 0.07 means 7%. Simple interest on the 150 credit,
    /// for instance, comes to 150 × 0.07 = 10.50 lei. BankNewCreditText prints a % sign right after
    /// [interest], so this value reads as 7 there only once it is multiplied by 100.
    /// </summary>
    public static decimal CreditInterest = 0.07m;
    /// <summary>
    /// Term in whole months; the complex variant also uses 12. Spreading 150 + 10.50 = 160.50 lei
    /// evenly over 12 months gives 13.375 lei a month, a value decimal stores exactly, without
    /// binary rounding.
    /// </summary>
    public static int CreditMonths = 12;

    /// <summary>
    /// Minimum lei sum named for the workshop in the simple variant. With the default InitMoney of
    /// 50, the shortfall is 200 − 50 = 150, which is exactly CreditAmount, so one credit closes the
    /// gap and leaves nothing over.
    /// </summary>
    public static decimal WorkshopMinimumAmount = 200;
    /// <summary>
    /// The rent and the two equipment prices below all default to 4 lei, so paying all three costs
    /// 12 lei. That is small next to the 200 lei minimum. The rent figure is the kind of value the
    /// [amount] token in WorkshopRentText stands for.
    /// </summary>
    public static decimal WorkshopRentAmount = 4;
    /// <summary>
    /// Price for the item whose purchase popup is SewingMachineBuyingText. That popup has no
    /// [amount] token, so the price does not appear in the text it shows.
    /// </summary>
    public static decimal SweingMachinePrice = 4;
    /// <summary>
    /// Same 4 lei default as the sewing machine price, and ToolSetBuyingText likewise has no token.
    /// Neither price has a Complex twin, so both variants would read the same value from these
    /// fields.
    /// </summary>
    public static decimal ToolSetPrice = 4;

    /// <summary>
    /// Complex-variant copy of InitMoney. At present the simple and complex start balances, credit
    /// amounts, terms, minimum sums and rents are all equal, so the only setting that tells the two
    /// variants apart is the interest rate.
    /// </summary>
    public static decimal InitMoneyComplex = 50;
    /// <summary>
    /// Equal to CreditAmount, so together with InitMoneyComplex it again reaches
    /// WorkshopMinimumAmountComplex exactly: 50 + 150 = 200.
    /// </summary>
    public static decimal CreditAmountComplex = 150;
    /// <summary>
    /// Also a fraction: 0.2 means 20%. On the 150 credit that comes to 150 × 0.2 = 30 lei, against
    /// 10.50 lei in the simple variant. The m suffix keeps the literal an exact decimal instead of
    /// a binary double.
    /// </summary>
    public static decimal CreditInterestComplex = 0.2m;
    /// <summary>
    /// Same 12-month term as the simple variant; being an int, it cannot express part of a month.
    /// </summary>
    public static int CreditMonthsComplex = 12;

    /// <summary>
    /// Mirrors WorkshopMinimumAmount at 200; changing one of the two does not change the other, so
    /// the variants can drift apart.
    /// </summary>
    public static decimal WorkshopMinimumAmountComplex = 200;
    /// <summary>
    /// Mirrors WorkshopRentAmount at 4 lei. There is no Complex twin for the sewing machine or tool
    /// set prices.
    /// </summary>
    public static decimal WorkshopRentAmountComplex = 4;

    // valuta
    public static decimal RONEUR = 4.5m;

    // preturi
    public static decimal[] PriceLevelPercentage = {25, 50, 100, 200, 300};

    // timp
    public static int[] MinutesToSell = {1, 2, 3, 4, 5};

    /// <summary>
    /// Five graded levels plus NOT_SET. The arrays just above, PriceLevelPercentage (25, 50, 100,
    /// 200, 300) and MinutesToSell (1 to 5), each have five entries, one per level from LOWEST to
    /// HIGHEST. Because the values here run from 1 to 5, reaching a zero-based slot in those arrays
    /// from a level takes value − 1, and NOT_SET (0) has no slot of its own.
    /// </summary>
    public enum PriceLevel
    {
        /// <summary>
        /// Zero is the default value of any PriceLevel field or array element, so a level that was
        /// never assigned reads as NOT_SET rather than as one of the real levels.
        /// </summary>
        NOT_SET = 0,
        LOWEST = 1,
        LOWER = 2,
        /// <summary>
        /// The middle level. Read by position, it meets 100 in PriceLevelPercentage and 3 in
        /// MinutesToSell, and 100 is the only percentage entry that leaves a base unchanged when
        /// applied.
        /// </summary>
        CORRECT = 3,
        HIGHER = 4,
        /// <summary>
        /// The top value, 5, equals the length of both five-entry arrays, so using it directly as
        /// an index into them would be one past the last slot.
        /// </summary>
        HIGHEST = 5
    }

    // extras cont
    public static string ExtrasContTitluUltimaLuna = "EXTRAS DE CONT - CURENT";
    /// <summary>
    /// One of two heading strings for the account statement, this one for the total view;
    /// ExtrasContTitluUltimaLuna just above is the one for the current view. Both are uppercase
    /// text with no tokens to fill.
    /// </summary>
    public static string ExtrasContTitluTotal = "EXTRAS DE CONT - TOTAL";

    // dobanzi tu decizi
    public static decimal[] DobanziTuDecizi = {
        0.75m,
        0.75m,
        0.75m,
        0.75m,
        0.75m,
        0.75m,
        0.75m,
        0.75m,
        0.75m,
        0.75m,
        0.75m,
        0.75m,
    };

    // popups
    public static string SewingMachineBuyingText = "Felicitǎri!\r\nAi cumpǎrat maşina de cusut.";
    /// <summary>
    /// A two-line popup like SewingMachineBuyingText above; the \r\n pair is what splits the
    /// congratulation from the sentence after it.
    /// </summary>
    public static string ToolSetBuyingText = "Felicitǎri!\r\nAi cumpǎrat un set de unelte.";
    /// <summary>
    /// [amount] is a literal bracketed token, not a composite-format slot. string.Format leaves it
    /// untouched, so showing a number takes a text substitution such as string.Replace.
    /// </summary>
    public static string WorkshopRentText = "Trebuie achitatǎ chiria spațiului [amount] lei";
    /// <summary>
    /// Three lines, split by \r\n, with one [amount] token, so a single replacement fills it. With
    /// the simple defaults the shortfall is 200 − 50 = 150, which matches CreditAmount, and the
    /// text then points the player to the bank.
    /// </summary>
    public static string WorkshopMoneyRequiredText = "Pentru o afacere de success\r\nmai ai nevoie de [amount] lei.\r\nMergi la Bancǎ sǎ iei un credit.";

    /// <summary>
    /// The simple wording asks for a single current account in lei; the complex text below asks for
    /// accounts in both lei and euro. Neither text carries a token.
    /// </summary>
    public static string BankInitialOpenAccountsTextSimple = "Pentru a putea lua un credit\r\nai nevoie de un cont curent\r\nȋn Lei.";
    /// <summary>
    /// Holds the plural form of the same message; it is the one text in this group that mentions
    /// euro accounts.
    /// </summary>
    public static string BankInitialOpenAccountsTextComplex = "Pentru a putea lua un credit\r\nai nevoie de conturi curente\r\nȋn Lei şi Euro.";
    /// <summary>
    /// [number] is the only token of its kind here; it takes the account number and sits on its own
    /// line between the two \r\n breaks.
    /// </summary>
    public static string BankNewAccountText = "Banca a deschis contul\r\n[number]\r\nFelicitǎri!";

    /// <summary>
    /// Three separate tokens, [amount], [interest] and [months], each needing its own replacement.
    /// They match CreditAmount, CreditInterest and CreditMonths, or their Complex forms, in
    /// meaning. With simple defaults and the interest scaled to a percent, the message would read
    /// 150, 7 and 12.
    /// </summary>
    public static string BankNewCreditText = "Poti accesa un credit de\r\n[amount] Lei cu\r\ndobandǎ de [interest]%\r\npe o perioadǎ de [months] luni";

    /// <summary>
    /// Unlike the bracket-token texts, this one uses composite-format slots {0}, {1} and {2}, so
    /// string.Format can fill it. string.Format throws FormatException if it is given fewer than
    /// three arguments. {2} is followed by a space and %, so it expects a percent figure rather
    /// than a fraction.
    /// </summary>
    public static string BankContEconomiiQuestion = "Creezi un Depozit Tu Decizi\r\npentru {0} Lei\r\npe {1}\r\ncu dobandă {2} %?";

    /// <summary>
    /// [model] takes a model name such as one of the FataModel or BaiatModel fields. The text ends
    /// on an open phrase with no amount and no list, so it reads as complete only when more text
    /// follows it, for example supply names from NumeConsumabil.
    /// </summary>
    public static string NotEnoughSuppliesText = "Pentru [model] \r\nmai ai nevoie de";


    /// <summary>
    /// A yes/no confirmation text with no tokens; the same applies to CloseGameText below.
    /// </summary>
    public static string NewGameText = "Eşti sigur cǎ vrei sǎ ȋncepi un joc nou?";
    /// <summary>
    /// Same shape as NewGameText, a single line with no \r\n break.
    /// </summary>
    public static string CloseGameText = "Eşti sigur cǎ vrei sǎ ȋnchizi jocul?";

    // Atmosfera jocului
    public static Color SelectedTextOutlineColorGirl = new Color( 1f, 0.2f, 0.8f, 0.5f );
    /// <summary>
    /// Color components are floats from 0 to 1 in r, g, b, a order. The girl selection colour is
    /// (1, 0.2, 0.8) at 0.5 alpha, which is half transparent. The selected offsets here are 10 by
    /// 10, twice the 5 by 5 used for unselected text.
    /// </summary>
    public static Vector2 SelectedTextOutlineDistanceGirl = new Vector2( 10f, 10f );
    /// <summary>
    /// Blue (0, 0.5, 1) at the same 0.5 alpha as the girl colour; only the hue differs between the
    /// two selections.
    /// </summary>
    public static Color SelectedTextOutlineColorBoy = new Color( 0f, 0.5f, 1f, 0.5f );
    /// <summary>
    /// Same 10 by 10 offset as the girl selection, so the size of the outline is the same for both
    /// characters.
    /// </summary>
    public static Vector2 SelectedTextOutlineDistanceBoy = new Vector2( 10f, 10f );
    /// <summary>
    /// White at half alpha for text that is not selected; it is paired with the smaller offset on
    /// the next line.
    /// </summary>
    public static Color UnselectedTextOutlineColor = new Color( 1f, 1f, 1f, 0.5f );
    /// <summary>
    /// 5 by 5, half the selected offset, so a selected option stands out by both colour and outline
    /// size.
    /// </summary>
    public static Vector2 UnselectedTextOutlineDistance = new Vector2( 5f, 5f );
    /// <summary>
    /// Red (0.9, 0, 0) at full alpha, for a supply that is missing. Unlike the outline colours,
    /// both of these supply colours are opaque.
    /// </summary>
    public static Color NecesarConsumabilColorIndisponibil = new Color( 0.9f, 0f, 0f, 1f );
    /// <summary>
    /// Green (0, 0.8, 0) at full alpha, for a supply that is available; it is the opposite of the
    /// red above.
    /// </summary>
    public static Color NecesarConsumabilColorDisponibil = new Color( 0f, 0.8f, 0f, 1f );

    // Preturi modele
    public static string[,] NumeConsumabil = {
        { "Stofă", "Aţă" },
        { "Lemn", "Cuie" }
    };
    /// <summary>
    /// One price per supply column of NumeConsumabil: index 0 is Stofă or Lemn, index 1 is Aţă or
    /// Cuie. Both rows share these prices, so cloth and wood each cost 4 and thread and nails each
    /// cost 2. Pairing the first girl model's counts {3, 2} with these prices by position gives 3 ×
    /// 4 + 2 × 2 = 16.
    /// </summary>
    public static decimal[] PretConsumabil = { 4.0m, 2.0m };
    /// <summary>
    /// A single flat accessory price of 1 lei, with no per-row or per-model form.
    /// </summary>
    public static decimal PretAccesoriu = 1.0m;
    /// <summary>
    /// A whole-number percentage, unlike the fraction in CreditInterest, so 20 means 20%. Applied
    /// to the 16 from the supply example, it gives 16 × 20 / 100 = 3.20.
    /// </summary>
    public static decimal PretCreatieProcent = 20;
    /// <summary>
    /// 30% of the same 16 is 4.80.
    /// </summary>
    public static decimal PretSalariiProcent = 30;
    /// <summary>
    /// 10% of 16 is 1.60. The three percentages add up to 60, so applying all three to a base adds
    /// 60% of it: 16 becomes 25.60.
    /// </summary>
    public static decimal PretAlteleProcent = 10;

    // Necesar Consumabil
    public static string FataModel1 = "Rochie";
    /// <summary>
    /// The three girl names and three boy names here are read by the Necesar table below, where
    /// they become the model names.
    /// </summary>
    public static string FataModel2 = "Bluza";
    public static string FataModel3 = "Pantalon";
    /// <summary>
    /// The boy names belong with row 1 of NumeConsumabil (Lemn, Cuie) and with row 1 of Necesar,
    /// while the girl names belong with row 0.
    /// </summary>
    public static string BaiatModel1 = "Scaun";
    public static string BaiatModel2 = "Birou";
    public static string BaiatModel3 = "Vioara";

    // ModelNecesarConsumabil
    public static Necesar [] Necesar = {
        // 0 = fata
        new Necesar() { Model = new Model[]
        {
                // model rochita
                new Model()
                {
                    // Static initializers run from top to bottom, so FataModel1 already holds its
                    // text when this line runs. If the Fata fields were moved below Necesar, they
                    // would still be null at this point, and so would the name given here.
                    Nume = GameConfig.FataModel1,
                    Consumabil = new int[] { 3, 2 }
                },
                // model bluza
                new Model()
                {
                    Nume = GameConfig.FataModel2,
                    Consumabil = new int[] { 1, 1 }
                },
                // model pantalonasi
                new Model()
                {
                    Nume = GameConfig.FataModel3,
                    Consumabil = new int[] { 2, 1 }
                }
        }
    },
        // 1 = baiat
        new Necesar() {
            Model = new Model[]
            {
                // model scaunel
                new Model()
                {
                    // The boy row (index 1) uses the same layout. Each Consumabil array holds two
                    // counts in the column order of NumeConsumabil row 1, so {1, 2} means one Lemn
                    // and two Cuie. Priced through PretConsumabil, that is 1 × 4 + 2 × 2 = 8.
                    Nume = GameConfig.BaiatModel1,
                    Consumabil = new int[] { 1, 2 }
                },
                // model birou
                new Model()
                {
                    Nume = GameConfig.BaiatModel2,
                    Consumabil = new int[] { 3, 2 }
                },
                // model vioara
                new Model()
                {
                    Nume = GameConfig.BaiatModel3,
                    Consumabil = new int[] { 1, 1 }
                }
        }
    }
    };

    // tests
    public static int ExercitiuEcuatieSimpluLimitaSuma = 30;
    /// <summary>
    /// Both limits for the simple equation level are 30, as ints; these fields only hold the
    /// numbers and do not check them against anything.
    /// </summary>
    public static int ExercitiuEcuatieSimpluLimitaDiferenta = 30;

    /// <summary>
    /// The complex level raises the sum and difference limits to 1000, while multiplication and
    /// division get a separate, lower limit of 100 on the lines below.
    /// </summary>
    public static int ExercitiuEcuatieComplexLimitaSuma = 1000;
    public static int ExercitiuEcuatieComplexLimitaDiferenta = 1000;
    /// <summary>
    /// Kept apart from the sum limit, so the products can stay much smaller than the complex sums.
    /// </summary>
    public static int ExercitiuEcuatieComplexLimitaInmultire = 100;
    /// <summary>
    /// Same 100 as multiplication; being an int, it allows only whole-number limits.
    /// </summary>
    public static int ExercitiuEcuatieComplexLimitaImpartire = 100;

    /// <summary>
    /// Declared without an initializer, so it stays null until some code assigns it, and reading it
    /// before then gives null. TextsGrilaSimplu below holds this bank as JSON in a verbatim string,
    /// where each doubled quote stands for one quote character. Its top level has a tests array,
    /// and each item holds a question and an answers array of answer and correct pairs.
    /// </summary>
    public static ExercitiiGrila TestsGrilaSimplu;
    /// <summary>
    /// Starts null in the same way. The JSON in TextsGrilaComplex puts each question on a single
    /// line but has the same tests, question, answers, answer and correct shape as the simple bank,
    /// so one reader for that shape can handle both strings.
    /// </summary>
    public static ExercitiiGrila TestsGrilaComplex;

    // sounds
    
    // Dictionarul pentru asociere clip -> mp3
    public static Dictionary<string, string> Sounds = new Dictionary<string, string>(){
        {"Alege Personajul", "simpla 01 bine ai venit" },
        {"Alege Nivelul", "simpla 02 daca esti la gradinita" },
        {"Harta", "01 pentru a deschide o afacere de succes" },
        {"Banca", "19 la banca iti poti deschide un cont" },
        {"Atelier", "04 acesta este atelierul tau" },
        {"Sablon", "08 decupeaza sablonul" },
        {"Puzzle", "09 bravo" },
        {"Accesorii", "10 alege accesoriile potrivite" },
        {"Stabilire Pret", "11 ai creat un produs minunat" },
        {"Magazin(inv)", "13 bine ai venit la magazinul meu" },
        {"Banca Cont Economii", "p 06 cine economiseste banul" }
    };

    // Raspunsuri la Cerinta gresita
    public static List<string> RaspunsGresit = new List<string>(){
        "39 nui nimic",
        "40 stiu ca poti",
        "41 mai incearca",
    };

    // Text in functie de timpul de vanzare
    public static List<string> Proverbe = new List<string>(){
        "31 imi place sa ne petrecem timpul",
        "32 ai facut o treaba buna",
        "30 imi place sa fac echipa",
        "29 uite cit ai progresat",
        "p 05 poti cumpara cu bani o carte",
        "p 07 cind ai bani gindeste",
        "p 10 banii nu aduc invatatura",
        "p 11 banul ascuns in pamint",
        "p 19 poti cumpara cu bani o carte"
        

    };

    // grila
    public static string TextsGrilaSimplu = @"{
  ""tests"": [
    {
      ""question"": ""Cel mai bun mijloc pentru a acumula dobândă este:"",
      ""answers"": [
        {
          ""answer"": ""Sa economisești la bancă putini bani pentru o perioada scurta"",
          ""correct"": true
        },
        {
          ""answer"": ""Sa cheltuiești fiecare bănuț pe care îl ai"",
          ""correct"": false
        },
        {
          ""answer"": ""Sa economisești bani in pușculița de acasă"",
          ""correct"": false
        }
      ]
    },
    {
      ""question"": ""Moneda Uniunii Europene este:"",
      ""answers"": [
        {
          ""answer"": ""Euro"",
          ""correct"": true
        },
        {
          ""answer"": ""Leul"",
          ""correct"": false
        },
        {
          ""answer"": ""Dolarul"",
          ""correct"": false
        }
      ]
    },
    {
      ""question"": ""Moneda României este:"",
      ""answers"": [
        {
          ""answer"": ""Euro"",
          ""correct"": false
        },
        {
          ""answer"": ""Leul"",
          ""correct"": true
        },
        {
          ""answer"": ""Dolarul"",
          ""correct"": false
        }
      ]
    },
    {
      ""question"": ""Fiecare bancă stabilește o _________ a dobânzii."",
      ""answers"": [
        {
          ""answer"": ""rată"",
          ""correct"": true
        },
        {
          ""answer"": ""sumă"",
          ""correct"": false
        },
        {
          ""answer"": ""culoare"",
          ""correct"": false
        }
      ]
    },
    {
      ""question"": ""Subdiviziunea leului este:"",
      ""answers"": [
        {
          ""answer"": ""Banul"",
          ""correct"": true
        },
        {
          ""answer"": ""Tigrul"",
          ""correct"": false
        },
        {
          ""answer"": ""Subleul"",
          ""correct"": false
        },
        {
          ""answer"": ""Leuşorul"",
          ""correct"": false
        },
        {
          ""answer"": ""Moneda"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Obiectul in care se țin banii economisiți sunt:"",
      ""answers"": [
        {
          ""answer"": ""Bol de plastic"",
          ""correct"": false
        },
        {
          ""answer"": ""Raft"",
          ""correct"": false
        },
        {
          ""answer"": ""Pușculițǎ"",
          ""correct"": true
        },
        {
          ""answer"": ""Portofel"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Cel mai sigur loc pentru a păstra banii este:"",
      ""answers"": [
        {
          ""answer"": ""Acasă"",
          ""correct"": false
        },
        {
          ""answer"": ""Raft"",
          ""correct"": false
        },
        {
          ""answer"": ""Banca"",
          ""correct"": true
        },
        {
          ""answer"": ""Portofel"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Selectează afirmația adevărată:"",
      ""answers"": [
        {
          ""answer"": ""Pentru suma de bani economisitǎ la bancǎ, aceasta iți dǎ o minge"",
          ""correct"": false
        },
        {
          ""answer"": ""Banca folosește banii economisiți pentru a face investiții"",
          ""correct"": true
        },
        {
          ""answer"": ""Când primești un credit de la bancǎ, nu trebuie sa plătești dobândǎ"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Cel mai bun mijloc pentru a acumula dobândǎ este:"",
      ""answers"": [
        {
          ""answer"": ""Sa economisești la bancǎ putini bani pentru o perioada scurtǎ"",
          ""correct"": true
        },
        {
          ""answer"": ""Sa cheltuiești fiecare bănuț pe care îl ai"",
          ""correct"": false
        },
        {
          ""answer"": ""Sa economisesti banii in pusculita de acasǎ"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Dobânda reprezintă:"",
      ""answers"": [
        {
          ""answer"": ""un credit"",
          ""correct"": false
        },
        {
          ""answer"": ""un depozit"",
          ""correct"": false
        },
        {
          ""answer"": ""o sumǎ suplimentarǎ de bani plătitǎ de bancǎ"",
          ""correct"": true
        }
      ]
    },
	{
      ""question"": ""Pentru sumǎ de bani economisitǎ la bancǎ, aceasta iți acordǎ:"",
      ""answers"": [
        {
          ""answer"": ""un stilou cu numele băncii"",
          ""correct"": false
        },
        {
          ""answer"": ""o vizita in Orășelul Copiilor"",
          ""correct"": false
        },
        {
          ""answer"": ""o dobânda"",
          ""correct"": true
        }
      ]
    },
	{
      ""question"": ""Banca Națională a României este banca unde se afla tezaurul in care se păstrează banii:"",
      ""answers"": [
        {
          ""answer"": ""Adevărat"",
          ""correct"": true
        },
        {
          ""answer"": ""Fals"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Băncile pot acorda credite pentru ca părinții noștri sa cumpere o mașinǎ, o casǎ, etc.:"",
      ""answers"": [
        {
          ""answer"": ""Adevărat"",
          ""correct"": true
        },
        {
          ""answer"": ""Fals"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Bancomatul este:"",
      ""answers"": [
        {
          ""answer"": ""un calculator"",
          ""correct"": true
        },
        {
          ""answer"": ""o carte"",
          ""correct"": false
        },
        {
          ""answer"": ""un cont bancar"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""PIN-ul este:"",
      ""answers"": [
        {
          ""answer"": ""un copac"",
          ""correct"": false
        },
        {
          ""answer"": ""o parolǎ"",
          ""correct"": true
        },
        {
          ""answer"": ""un card"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Bancomatul se găsește:"",
      ""answers"": [
        {
          ""answer"": ""la scoală"",
          ""correct"": false
        },
        {
          ""answer"": ""în piață"",
          ""correct"": false
        },
        {
          ""answer"": ""peste tot in oraș"",
          ""correct"": true
        }
      ]
    },
	{
      ""question"": ""Ce este trocul?"",
      ""answers"": [
        {
          ""answer"": ""Un schimb de produse de aceeași valoare, fără utilizarea banilor"",
          ""correct"": true
        },
        {
          ""answer"": ""Un depozit"",
          ""correct"": false
        },
        {
          ""answer"": ""O prezentare de modă"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Care este moneda națională a României?"",
      ""answers"": [
        {
          ""answer"": ""Leul"",
          ""correct"": true
        },
        {
          ""answer"": ""Euro"",
          ""correct"": false
        },
        {
          ""answer"": ""Leva"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Unde putem păstra banii?"",
      ""answers"": [
        {
          ""answer"": ""În portofel"",
          ""correct"": true
        },
        {
          ""answer"": ""În dulap"",
          ""correct"": false
        },
        {
          ""answer"": ""La grădiniță"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce putem cumpăra cu banii?"",
      ""answers"": [
        {
          ""answer"": ""Mâncarea"",
          ""correct"": true
        },
        {
          ""answer"": ""Ploaia"",
          ""correct"": false
        },
        {
          ""answer"": ""Prietenia"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce nu putem cumpăra cu banii?"",
      ""answers"": [
        {
          ""answer"": ""Timpul"",
          ""correct"": true
        },
        {
          ""answer"": ""Jucăriile"",
          ""correct"": false
        },
        {
          ""answer"": ""Îmbrăcămintea"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Care sunt monedele care circulǎ în țara noastră?"",
      ""answers"": [
        {
          ""answer"": ""1 Ban, 5, 10 și 50 Bani"",
          ""correct"": true
        },
        {
          ""answer"": ""5, 10, 50 Lei"",
          ""correct"": false
        },
        {
          ""answer"": ""5 și 10 Bani și 500 Lei"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce culoare are moneda de 1 BAN?"",
      ""answers"": [
        {
          ""answer"": ""Galbenă"",
          ""correct"": true
        },
        {
          ""answer"": ""Verde"",
          ""correct"": false
        },
        {
          ""answer"": ""Albastră"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce culoare are moneda de 5 bani?"",
      ""answers"": [
        {
          ""answer"": ""Roșietică"",
          ""correct"": true
        },
        {
          ""answer"": ""Argintie"",
          ""correct"": false
        },
        {
          ""answer"": ""Neagră"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce culoare are moneda de 10 bani?"",
      ""answers"": [
        {
          ""answer"": ""Argintie"",
          ""correct"": true
        },
        {
          ""answer"": ""Aurie"",
          ""correct"": false
        },
        {
          ""answer"": ""Maron"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Moneda cu valoare 1 Ban, are forma"",
      ""answers"": [
        {
          ""answer"": ""Pătrată"",
          ""correct"": false
        },
        {
          ""answer"": ""Rotundă"",
          ""correct"": true
        },
        {
          ""answer"": ""Triunghiulară"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce culoare are bancnota de 1 Leu?"",
      ""answers"": [
        {
          ""answer"": ""Albastră"",
          ""correct"": false
        },
        {
          ""answer"": ""Verde"",
          ""correct"": true
        },
        {
          ""answer"": ""Rosie"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce poți să cumperi cu un bănuț cu valoare de 50 bani?"",
      ""answers"": [
        {
          ""answer"": ""O minge"",
          ""correct"": false
        },
        {
          ""answer"": ""O Bombonică"",
          ""correct"": true
        },
        {
          ""answer"": ""Un tractor"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Suntem intr-un magazin de jucării. Cum se numește persoana care vinde jucăriile:"",
      ""answers"": [
        {
          ""answer"": ""Cumpărător"",
          ""correct"": false
        },
        {
          ""answer"": ""Poștaș"",
          ""correct"": false
        },
        {
          ""answer"": ""Vânzător"",
          ""correct"": true
        }
      ]
    },
	{
      ""question"": ""Cum câștigă părinții voștri banii?"",
      ""answers"": [
        {
          ""answer"": ""Cresc în copac"",
          ""correct"": false
        },
        {
          ""answer"": ""Prin muncă"",
          ""correct"": true
        },
        {
          ""answer"": ""Răsar din pământ"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce activități casnice poți să faci pentru a-ți ajuta părinții?"",
      ""answers"": [
        {
          ""answer"": ""Să mergi la film cu bunicii"",
          ""correct"": false
        },
        {
          ""answer"": ""Să-ți faci patul"",
          ""correct"": true
        },
        {
          ""answer"": ""Să-ți inviți prietenii la ziua de naștere"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Unde se pot confecționa monedele?"",
      ""answers"": [
        {
          ""answer"": ""La fabrica de nasturi"",
          ""correct"": false
        },
        {
          ""answer"": ""La monetărie"",
          ""correct"": true
        },
        {
          ""answer"": ""La bancă"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Cum poți utiliza banii?"",
      ""answers"": [
        {
          ""answer"": ""În scop caritabil"",
          ""correct"": true
        },
        {
          ""answer"": ""Să te joci cu ei"",
          ""correct"": false
        },
        {
          ""answer"": ""Să-i îngropi în pământ precum Pinocchio"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce putem cumpăra de la magazin cu bani?"",
      ""answers"": [
        {
          ""answer"": ""Pâine"",
          ""correct"": true
        },
        {
          ""answer"": ""Prietenia copiilor"",
          ""correct"": false
        },
        {
          ""answer"": ""Iubirea prietenilor"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce obiecte poți cumpăra dacă economisești regulat în pușculiță?"",
      ""answers"": [
        {
          ""answer"": ""casă cu etaj"",
          ""correct"": false
        },
        {
          ""answer"": ""mașină de lux"",
          ""correct"": false
        },
        {
          ""answer"": ""un caiet"",
          ""correct"": true
        }
      ]
    },
	{
      ""question"": ""Cum se numește obiectul în care putem economisi banii?"",
      ""answers"": [
        {
          ""answer"": ""frigider"",
          ""correct"": false
        },
        {
          ""answer"": ""pușculiță"",
          ""correct"": true
        },
        {
          ""answer"": ""acvariu"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Ce a fost sfătuit Pinocchio să facă cu banii câștigați la teatru?"",
      ""answers"": [
        {
          ""answer"": ""Să-și cumpere hăinuțe"",
          ""correct"": false
        },
        {
          ""answer"": ""Să-i îngroape"",
          ""correct"": true
        },
        {
          ""answer"": ""Să-i ducă la bancă"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Care este bancnota care circulă în țara noastră cu cea mai mare valoare pe care o știi?"",
      ""answers"": [
        {
          ""answer"": ""1 Leu"",
          ""correct"": false
        },
        {
          ""answer"": ""10 lei"",
          ""correct"": true
        },
        {
          ""answer"": ""5 lei"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Care este moneda care circulă la noi în țară cu cea mai mică valoare?"",
      ""answers"": [
        {
          ""answer"": ""10 bani"",
          ""correct"": false
        },
        {
          ""answer"": ""1 Ban"",
          ""correct"": true
        },
        {
          ""answer"": ""5 Bani"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Mama mea lucrează la spital și este:"",
      ""answers"": [
        {
          ""answer"": ""Coafeză"",
          ""correct"": false
        },
        {
          ""answer"": ""Medic"",
          ""correct"": true
        },
        {
          ""answer"": ""Bancher"",
          ""correct"": false
        }
      ]
    },
	{
      ""question"": ""Tatăl meu lucreză pe șantier și este:"",
      ""answers"": [
        {
          ""answer"": ""vânzător"",
          ""correct"": false
        },
        {
          ""answer"": ""muncitor"",
          ""correct"": true
        },
        {
          ""answer"": ""polițist"",
          ""correct"": false
        }
      ]
    }
  ]
}";

// grila complexa
    public static string TextsGrilaComplex = @"{
  ""tests"": [
    {      ""question"": ""Cum se numește schimbul de obiecte de aceeași valoare (fără utilizarea banilor)?"",      ""answers"": [        {          ""answer"": ""Troc"",          ""correct"": true        },        {          ""answer"": ""Afacere"",          ""correct"": false        },        {          ""answer"": ""Tranzacție"",          ""correct"": false        }      ]    },
    {      ""question"": ""Care este Moneda Națională a României ?"",      ""answers"": [        {          ""answer"": ""Leul"",          ""correct"": true        },        {          ""answer"": ""Banul"",          ""correct"": false        },        {          ""answer"": ""Euro"",          ""correct"": false        }      ]    },
    {      ""question"": ""Care este subdiviziunea leului?"",      ""answers"": [        {          ""answer"": ""Banul"",          ""correct"": true        },        {          ""answer"": ""Centul"",          ""correct"": false        },        {          ""answer"": ""Francul"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cum se numește  suportul pe care sunt tipărite bancnotele românești?"",      ""answers"": [        {          ""answer"": ""Polimer"",          ""correct"": true        },        {          ""answer"": ""Hârtie"",          ""correct"": false        },        {          ""answer"": ""Metal"",          ""correct"": false        }      ]    },
    {      ""question"": ""Unde se tipăresc bancnotele în țara noastră? "",      ""answers"": [        {          ""answer"": ""La Imprimeria Băncii Naționale a României"",          ""correct"": true        },        {          ""answer"": ""La Orice bancă"",          ""correct"": false        },        {          ""answer"": ""Fondul European"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce se află imprimat pe bancnotele utilizate în țara noastră?"",      ""answers"": [        {          ""answer"": ""Portretele unor personalități"",          ""correct"": true        },        {          ""answer"": ""Portretele  regilor"",          ""correct"": false        },        {          ""answer"": ""Portretele presedinților țării"",          ""correct"": false        }      ]    },
    {      ""question"": ""Portretul cărei personalități se aflată pe bancnota de 5 lei?"",      ""answers"": [        {          ""answer"": ""George Enescu"",          ""correct"": true        },        {          ""answer"": ""Mihai Eminescu"",          ""correct"": false        },        {          ""answer"": ""Ciprian Porumbescu"",          ""correct"": false        }      ]    },
    {      ""question"": ""Portretul cărei personalități se aflată pe bancnota de 200 lei?"",      ""answers"": [        {          ""answer"": ""Lucian Blaga"",          ""correct"": true        },        {          ""answer"": ""Aurel Vlaicu"",          ""correct"": false        },        {          ""answer"": ""Nicolae Iorga"",          ""correct"": false        }      ]    },
    {      ""question"": ""Unde se  confecționează monedele în țara noastră?"",      ""answers"": [        {          ""answer"": ""La Monetăria Statului"",          ""correct"": true        },        {          ""answer"": ""La Banca Mondială"",          ""correct"": false        },        {          ""answer"": ""Imprimeria Băncii Naționale a Romaniei"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce monedă a fost lansată de Banca Națională a României în anul 2015 cu ocazia împlinirii a 10 ani de la denominarea leului       "",      ""answers"": [        {          ""answer"": ""Monede comemorative"",          ""correct"": true        },        {          ""answer"": ""Monede personalizate"",          ""correct"": false        },        {          ""answer"": ""Monede false"",          ""correct"": false        }      ]    },
    {      ""question"": ""Valoarea nominală a banilor este valoarea înscrisă pe "",      ""answers"": [        {          ""answer"": ""Monedă sau bancnotă"",          ""correct"": true        },        {          ""answer"": ""Fila de CEC"",          ""correct"": false        },        {          ""answer"": ""Extrasul de cont"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cum se pot câștiga banii ?"",      ""answers"": [        {          ""answer"": ""Muncă"",          ""correct"": true        },        {          ""answer"": ""Economisire"",          ""correct"": false        },        {          ""answer"": ""Tranzacție"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cum se numește operațiunea de păstrare a banilor la bancă ?"",      ""answers"": [        {          ""answer"": ""Economisire"",          ""correct"": true        },        {          ""answer"": ""Depunere"",          ""correct"": false        },        {          ""answer"": ""Investire"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cum se numește suma de bani pe care o oferă banca pentru că îi încredințăm spre păstrare banii noștri?"",      ""answers"": [        {          ""answer"": ""Dobândă"",          ""correct"": true        },        {          ""answer"": ""Salariu"",          ""correct"": false        },        {          ""answer"": ""Sold"",          ""correct"": false        }      ]    },
    {      ""question"": ""Care este cea mai veche bancă din România?"",      ""answers"": [        {          ""answer"": ""CEC"",          ""correct"": true        },        {          ""answer"": ""BCR"",          ""correct"": false        },        {          ""answer"": ""BNR"",          ""correct"": false        }      ]    },
    {      ""question"": ""Totalitatea monedelor și bancnotelor aflate în circulație se numește..."",      ""answers"": [        {          ""answer"": ""Numerar"",          ""correct"": true        },        {          ""answer"": ""Sold"",          ""correct"": false        },        {          ""answer"": ""Valută"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cum se numesc aparatele conectate la calculatorul central al unei bănci ?"",      ""answers"": [        {          ""answer"": ""Bancomate -ATM"",          ""correct"": true        },        {          ""answer"": ""Calculatoare"",          ""correct"": false        },        {          ""answer"": ""Carduri"",          ""correct"": false        }      ]    },
    {      ""question"": ""Pentru serviciile efectuate clienților, banca încasează o sumă de bani numită..."",      ""answers"": [        {          ""answer"": ""Comisioane"",          ""correct"": true        },        {          ""answer"": ""Credite"",          ""correct"": false        },        {          ""answer"": ""Plăți"",          ""correct"": false        }      ]    },
    {      ""question"": ""Unde se află tezaurul României?"",      ""answers"": [        {          ""answer"": ""La BNR"",          ""correct"": true        },        {          ""answer"": ""La BCR"",          ""correct"": false        },        {          ""answer"": ""BRD"",          ""correct"": false        }      ]    },
    {      ""question"": ""ATM reprezintă prescurtarea următoarelor cuvinte:"",      ""answers"": [        {          ""answer"": ""Automated Teller Machine"",          ""correct"": true        },        {          ""answer"": ""Automat de turnat monede"",          ""correct"": false        },        {          ""answer"": "" Aparat taste manuale"",          ""correct"": false        }      ]    },
    {      ""question"": ""PIN reprezintă prescurtarea următoarelor cuvinte:"",      ""answers"": [        {          ""answer"": ""Personal Identification Number"",          ""correct"": true        },        {          ""answer"": ""Persoane identificate cu nume"",          ""correct"": false        },        {          ""answer"": ""Parola  introdusă cu număr"",          ""correct"": false        }      ]    },
    {      ""question"": ""Pentru a efecutua o plată cu ajutorul  bancomatului se utilizează un..."",      ""answers"": [        {          ""answer"": ""Card"",          ""correct"": true        },        {          ""answer"": ""Ordin de plata"",          ""correct"": false        },        {          ""answer"": ""Extras de cont"",          ""correct"": false        }      ]    },
    {      ""question"": ""Transferul electronic de fonduri se efectuează prin completarea unui..."",      ""answers"": [        {          ""answer"": ""Ordin de plată"",          ""correct"": true        },        {          ""answer"": ""CEC"",          ""correct"": false        },        {          ""answer"": ""Tichet"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce reprezintă valuta?"",      ""answers"": [        {          ""answer"": ""Moneda națională a unei țări folosită la cumpărarea unor mărfuri în străinătate"",          ""correct"": true        },        {          ""answer"": ""Totalitatea banilor din cont"",          ""correct"": false        },        {          ""answer"": ""Totalitatea banilor din bancă"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce este cursul de schimb? "",      ""answers"": [        {          ""answer"": ""Raportul dintre o monedă națională și una străină"",          ""correct"": true        },        {          ""answer"": ""Prețul aurului"",          ""correct"": false        },        {          ""answer"": ""Prețul monedei unei țări exprimate în unitățile mai mici"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce caracteristici au dolarii americani?"",      ""answers"": [        {          ""answer"": ""Aceeași mărime și culoare"",          ""correct"": true        },        {          ""answer"": "" Desenată aceeași  personalitate "",          ""correct"": false        },        {          ""answer"": ""Culoare diferită pentru fiecare valoare"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cum recunoaștem cu ușurință bancnotele euro?"",      ""answers"": [        {          ""answer"": ""Înscrise cifre de o dimensiune mare"",          ""correct"": true        },        {          ""answer"": ""Desenate portrete ale unor personalități"",          ""correct"": false        },        {          ""answer"": ""Aceeași formă și culoare"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce reprezintă moneda euro?"",      ""answers"": [        {          ""answer"": ""Moneda utilizată  în zona Euro"",          ""correct"": true        },        {          ""answer"": ""Moneda folosită in România"",          ""correct"": false        },        {          ""answer"": ""Moneda folosită în toată Europa"",          ""correct"": false        }      ]    },
    {      ""question"": ""Unde se găsește cel mai potrivit loc în care să ne păstrăm banii ?"",      ""answers"": [        {          ""answer"": ""La bancă"",          ""correct"": true        },        {          ""answer"": ""În pușculiță"",          ""correct"": false        },        {          ""answer"": ""La saltea"",          ""correct"": false        }      ]    },
    {      ""question"": "" Dacă cursul de schimb este 5 lei/EUR, ce sumă de bani în lei îți trebuie pentru 400 EUR?"",      ""answers"": [        {          ""answer"": ""2000 lei"",          ""correct"": true        },        {          ""answer"": ""500 lei"",          ""correct"": false        },        {          ""answer"": ""2500 lei"",          ""correct"": false        }      ]    },
    {      ""question"": ""Dacă cursul de schimb este de 6 lei /GBP, câți lei primim pentru 50 GBP?"",      ""answers"": [        {          ""answer"": ""300"",          ""correct"": true        },        {          ""answer"": ""330"",          ""correct"": false        },        {          ""answer"": ""310"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce sumă economisește în luna mai, o familie cu 4 membri dacă fiecare strânge câte 5 lei?"",      ""answers"": [        {          ""answer"": ""620"",          ""correct"": true        },        {          ""answer"": ""600"",          ""correct"": false        },        {          ""answer"": ""610"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce sumă îți va acorda banca, după un an,pentrru un depozit în sumă de 2000 lei și o dobândă de 10% pe an?"",      ""answers"": [        {          ""answer"": ""2200"",          ""correct"": true        },        {          ""answer"": ""2500"",          ""correct"": false        },        {          ""answer"": ""2100"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cât costă o carte, știind că pe un set de 20 de cărți s-au plătit 600 lei?"",      ""answers"": [        {          ""answer"": ""30"",          ""correct"": true        },        {          ""answer"": ""300"",          ""correct"": false        },        {          ""answer"": ""330"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cât costă 8 kg de pere, dacă  5kg costă 25 lei?"",      ""answers"": [        {          ""answer"": ""40"",          ""correct"": true        },        {          ""answer"": ""45"",          ""correct"": false        },        {          ""answer"": ""48"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cât câștigă un muncitor în 10 ore,  dacă în trei ore câștigă 150 lei?"",      ""answers"": [        {          ""answer"": ""500"",          ""correct"": true        },        {          ""answer"": ""150"",          ""correct"": false        },        {          ""answer"": ""200"",          ""correct"": false        }      ]    },
    {      ""question"": ""Știind că 12 mingi costă 180 de lei, câte mingi pot cumpăra cu 105 lei?"",      ""answers"": [        {          ""answer"": ""7 mingi"",          ""correct"": true        },        {          ""answer"": ""8 mingi"",          ""correct"": false        },        {          ""answer"": ""10 mingi"",          ""correct"": false        }      ]    },
    {      ""question"": ""Câți lei are fiecare copil, știind că în total au 56 lei, iar unul are de 3 ori mai mult decat celalalt?"",      ""answers"": [        {          ""answer"": ""14 lei si  42 lei"",          ""correct"": true        },        {          ""answer"": ""50 si 6 lei"",          ""correct"": false        },        {          ""answer"": ""30 lei si 26 lei"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cu ce sumă a pornit o societate comercială, știind că ea se dublează la 5 ani, iar după 25 ani este 128 000 lei ?"",      ""answers"": [        {          ""answer"": ""4000"",          ""correct"": true        },        {          ""answer"": ""5000"",          ""correct"": false        },        {          ""answer"": ""3000"",          ""correct"": false        }      ]    },
    {      ""question"": ""Câte bancnote de 5 și 10 lei are Ion, știind că are în total 12 bancnote și suma de  80 lei ?"",      ""answers"": [        {          ""answer"": ""4 de 10 lei si 8 de 5 lei"",          ""correct"": true        },        {          ""answer"": ""4 de 5 lei si 6 de 10 lei"",          ""correct"": false        },        {          ""answer"": ""2 de 5 lei si 7 de 10 lei"",          ""correct"": false        }      ]    },
    {      ""question"": ""Câte bancnote de fiecare fel are Ana dacă are 280 euro în 8 bancnote de 20 și 50 euro?"",      ""answers"": [        {          ""answer"": ""4 de 20 euro si 4 de 50 euro"",          ""correct"": true        },        {          ""answer"": ""2 de 50 euro si si 9 de 20euro "",          ""correct"": false        },        {          ""answer"": ""14 bancnote de 20 euro"",          ""correct"": false        }      ]    },
    {      ""question"": ""Însumând jumatatea, sfertul și optimea unei sume obținem 224 lei. Care este suma?"",      ""answers"": [        {          ""answer"": ""256"",          ""correct"": true        },        {          ""answer"": ""265"",          ""correct"": false        },        {          ""answer"": ""276"",          ""correct"": false        }      ]    },
    {      ""question"": ""4 caiete și 2 cărți costa 66 lei,  5 caiete și 2 cărți costa 70 lei. Cât costă un caiet și o carte?"",      ""answers"": [        {          ""answer"": ""un caiet 4 lei, o carte 25 lei"",          ""correct"": true        },        {          ""answer"": ""1 caiet 6 lei, o carte 21 lei"",          ""correct"": false        },        {          ""answer"": ""un caiet 5 lei, o carte 22 lei"",          ""correct"": false        }      ]    },
    {      ""question"": ""Câte bancnote de 5 și 10 dolari au fost folosite pentru a plăti 165 dolari având 23 bancnote?"",      ""answers"": [        {          ""answer"": ""13 de 5 Dolari si 10 de 10 Dolari"",          ""correct"": true        },        {          ""answer"": ""16 de 10 Dolarisi 1 de 5 Dolari"",          ""correct"": false        },        {          ""answer"": ""15 de 10 Dolari si 3 de 5 Dolari"",          ""correct"": false        }      ]    },
    {      ""question"": ""Completează următorul cuvânt cu literele care lipsesc: B---NOTA"",      ""answers"": [        {          ""answer"": ""ANC"",          ""correct"": true        },        {          ""answer"": ""CAN"",          ""correct"": false        },        {          ""answer"": ""BANCA"",          ""correct"": false        }      ]    },
    {      ""question"": ""Completează următorul cuvânt cu literele care lipsesc: BAN----T"",      ""answers"": [        {          ""answer"": ""COMA"",          ""correct"": true        },        {          ""answer"": ""MACO"",          ""correct"": false        },        {          ""answer"": ""COAM"",          ""correct"": false        }      ]    },
    {      ""question"": "" Ordonează literele pentru a scrie forma corecă a cuvintelor: CALATORLCU, ECOMINOSIRE"",      ""answers"": [        {          ""answer"": ""Calculator, Economisire"",          ""correct"": true        },        {          ""answer"": ""Calculat,  Dobândit"",          ""correct"": false        },        {          ""answer"": ""Calcul, econom"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ordonează literele pentru a scrie forma corecă a cuvintelor: NABI, LUTĂVA"",      ""answers"": [        {          ""answer"": ""Bani, Valută"",          ""correct"": true        },        {          ""answer"": ""Vals, buni"",          ""correct"": false        },        {          ""answer"": ""Bănet, valet"",          ""correct"": false        }      ]    },
    {      ""question"": ""Cum se numește suma totală din contul nostru, după depunerea sau retragerea de bani?"",      ""answers"": [        {          ""answer"": ""sold"",          ""correct"": true        },        {          ""answer"": ""împrumut"",          ""correct"": false        },        {          ""answer"": ""rată"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce rubrici conține extrasul de cont?"",      ""answers"": [        {          ""answer"": ""o depunere de numerar"",          ""correct"": true        },        {          ""answer"": ""un împrumut bancar"",          ""correct"": false        },        {          ""answer"": ""Datorii pentru telefon, curent, gaze"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce reprezintă cecul?"",      ""answers"": [        {          ""answer"": ""opromisiune de a plăti cuiva o sumă de bani"",          ""correct"": true        },        {          ""answer"": ""un credit"",          ""correct"": false        },        {          ""answer"": ""O dobândă"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ordoneză cuvintele și vei obține un proverb despre bani: brânză, dar, bani, frate, pe, frate, e."",      ""answers"": [        {          ""answer"": ""Frate, frate, dar brânza e pe bani."",          ""correct"": true        },        {          ""answer"": ""Bani la bani trage"",          ""correct"": false        },        {          ""answer"": ""Nu te întinde mai mult decât îți este plapuma."",          ""correct"": false        }      ]    },
    {      ""question"": ""Ce imagine are pe revers bancnota de 100 lei"",      ""answers"": [        {          ""answer"": ""Teatrul național"",          ""correct"": true        },        {          ""answer"": ""Cap de acvilă"",          ""correct"": false        },        {          ""answer"": ""Gânditorul de la Hamangia"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ordonează literele pentru a scrie forma corecă a cuvintelor: CASĂRIÎN, DOLS"",      ""answers"": [        {          ""answer"": ""Încasări, Sold"",          ""correct"": true        },        {          ""answer"": ""Sold, plăți"",          ""correct"": false        },        {          ""answer"": ""Economisire,plăți"",          ""correct"": false        }      ]    },
    {      ""question"": ""Ordonează literele pentru a scrie forma corecă a cuvintelor:OBBÂNDĂ, LĂȚIP"",      ""answers"": [        {          ""answer"": ""Dobândă, plăți"",          ""correct"": true        },        {          ""answer"": ""Plăți, Rate"",          ""correct"": false        },        {          ""answer"": ""plăți, împrumut"",          ""correct"": false        }      ]    }
  ]
}";

}

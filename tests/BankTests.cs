/*
 * Plays through the bank screens with typed commands ("click", "slider", "wait", "scene") and
 * checks what comes back: the scene name, texts, colours, sprites and sound lines, along with the
 * saved GameData and Account records. Each test opens with Play.Begin or Play.ToBank. It names the
 * character and level when the Complex level's euro account is needed. Several tests write
 * Play.Data or an account record directly to set up a case, then reload or reopen a screen so the
 * new values are read.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BankTests
{
    [Fact]
    public void Job12_OpenTheCurrentAccounts()
    {
        var play = Play.Begin();
        play.Do("click Button Continue", "click Banca");
        Assert.Equal("Banca Deschidere Cont", Play.Scene);
        Assert.Equal(GameConfig.BankInitialOpenAccountsTextSimple, Play.Text("Message"));
        Assert.False(Play.Active("CurentEUR"));
        Assert.False(Play.Active("NextButton"));
        // Opening the RON account is expected to play clip 20 within the one-second wait. It
        // should also give the account 50 lei and an IBAN of three four-digit groups ending in
        // 1RON.
        var heard = play.Do("click Button Continue", "click CurentRON", "wait 1");
        Assert.Contains("sound: 20 felicitari (volume 1)", heard);
        Account ron = Play.Account();
        Assert.Matches(new Regex(@"^RO42 BUCU \d{4} \d{4} \d{4} 1RON$"), ron.iban);
        Assert.Equal(50, ron.amount);
        Assert.Equal(GameConfig.SelectedTextOutlineColorGirl, Play.Obj("CurentRON").GetComponent<Outline>().effectColor);
        // The chosen account's outline and currency label are recoloured, and the message carries
        // the new IBAN between CRLF line breaks.
        Assert.Equal(new Color(1, 0.6f, 0), Play.Obj("RON").GetComponent<Text>().color);
        Assert.Equal("Banca a deschis contul\r\n" + ron.iban + "\r\nFelicitǎri!", Play.Text("Message"));
        play.Do("click Button Continue", "click NextButton");
        Assert.Equal("Banca", Play.Scene);

        // On Complex, opening only the EUR account (IBAN ending in 3EUR) still leaves NextButton
        // hidden; the way on appears once the RON account is opened too.
        play = Play.Begin("Fata", "Complex");
        play.Do("click Button Continue", "click Banca");
        Assert.Equal(GameConfig.BankInitialOpenAccountsTextComplex, Play.Text("Message"));
        play.Do("click Button Continue", "click CurentEUR", "click Button Continue");
        Assert.EndsWith(" 3EUR", Play.Account(currency: global::Account.CurrencyType.EUR).iban);
        Assert.False(Play.Active("NextButton"));
        play.Do("click CurentRON", "click Button Continue", "click NextButton");
        Assert.Equal("Banca", Play.Scene);
    }

    [Fact]
    public void Job13_TakeACredit()
    {
        var play = Play.ToBank();
        Assert.False(Play.Active("ExchangeButton"));
        // The 150 lei credit is added to the 50 lei start, so Bani and the current record's
        // opening and closing balances all read 200. The offer text uses a comma decimal
        // separator.
        play.Do("click CreditButton");
        Assert.Equal(200, Play.Data.Bani);
        Assert.Equal(200, Play.Account().currentRecord.soldInitial);
        Assert.Equal(200, Play.Account().currentRecord.soldFinal);
        Assert.Equal("Poti accesa un credit de\r\n150,00 Lei cu\r\ndobandǎ de 7,00%\r\npe o perioadǎ de 12 luni", Play.Text("Message"));
        // After the offer is dismissed the button switches to its details sprite, and a second
        // click opens the credit scene with clip 21.
        play.Do("click Button Continue");
        Assert.Equal("Credit Detalii", Play.Image("CreditButton").sprite.name);

        var heard = play.Do("click CreditButton", "wait 1");
        Assert.Equal("Banca Accesare Credit", Play.Scene);
        Assert.Equal("150,00 Lei", Play.Text("Suma"));
        Assert.Equal("7,00 %", Play.Text("Dobanda"));
        Assert.Equal("12 luni", Play.Text("Perioada"));
        Assert.Contains("sound: 21 ai accesat un credit (volume 1)", heard);
        // Leaving the credit scene keeps the details sprite and the stored credit of 150.
        play.Do("click Inapoi");
        Assert.Equal("Credit Detalii", Play.Image("CreditButton").sprite.name);
        Assert.Equal(150, Play.Data.Credit.amount);
    }

    [Fact]
    public void Job14_SavingsDepositFromTheKeys()
    {
        var play = Play.ToBank();
        // The trailing 7 is expected to be dropped, because the field holds two decimals at most,
        // so 1234.56 is shown.
        play.Do("click CreditButton", "click Button Continue", "click SavingsButton", "click 1", "click 2", "click 3", "click 4", "click 5", "click .", "click 5", "click 6", "click 7");
        Assert.Equal("1234.56", Play.Text("Suma"));
        // 1234.56 is more than the 200 lei in Bani, so it shows red and Depune opens no message.
        Assert.Equal(Color.red, Play.Obj("Suma").GetComponent<Text>().color);
        play.Do("click Depune");
        Assert.False(Play.Active("MessageWindow(Clone)"));
        // Seven deletes clear the seven characters of 1234.56, and a point typed into the empty
        // field shows as "0.".
        play.Do(Enumerable.Repeat("click del", 7).Concat(new[] { "click ." }).ToArray());
        Assert.Equal("0.", Play.Text("Suma"));
        // Two more deletes clear "0.", then 100 is typed and the period slider is set to 3 months.
        // That turns the amount black and gives a 0.75 % rate.
        play.Do("click del", "click del", "click 1", "click 0", "click 0", "slider PerioadaSlider 3");
        Assert.Equal(Color.black, Play.Obj("Suma").GetComponent<Text>().color);
        Assert.Equal("3 luni", Play.Text("Perioada"));
        Assert.Equal("0.75 %", Play.Text("Dobanda"));

        // The confirmation uses commas, while the Dobanda field above used a dot.
        play.Do("click Depune");
        Assert.Equal("Creezi un Depozit Tu Decizi\r\npentru 100,00 Lei\r\npe 3 luni\r\ncu dobandă 0,75 %?", Play.Text("Message"));
        play.Do("click Button OK");
        // Confirming opens a 100 lei deposit from month 0 to month 3 and takes it from Bani: 200 −
        // 100 = 100, booked as economii in the current record.
        Account savings = Play.Account(global::Account.AccountType.Economii);
        Assert.Equal((100m, 0.75m, 3, 0, 3), (savings.amount, savings.interest, savings.noMonths, savings.openMonth, savings.closeMonth));
        Assert.Equal(100, Play.Data.Bani);
        Assert.Equal(100, Play.Account().currentRecord.economii);
        Assert.Equal(100, Play.Account().currentRecord.soldFinal);
        Assert.Equal("Banca Cont Economii Vizualizare", Play.Scene);
        // With a deposit open, SavingsButton leads straight to the overview.
        play.Do("click Inapoi", "click SavingsButton");
        Assert.Equal("Banca Cont Economii Vizualizare", Play.Scene);
    }

    [Fact]
    public void Job15_SavingsOverview()
    {
        var play = Play.ToBank();
        // With no deposit, loading the overview scene directly falls back to Banca.
        play.Do("click SavingsButton", "click Inapoi", "scene Banca Cont Economii Vizualizare");
        Assert.Equal("Banca", Play.Scene);
        play.Do("click SavingsButton", "click 2", "click 0", "slider PerioadaSlider 3", "click Depune", "click Button OK");
        // Luni = 1 puts the game one month after opening. 20 lei at 0.75 % shows 20,15 accumulated
        // (20 × 1.0075), and maturity at month 3 leaves 3 − 1 = 2 months.
        Play.Data.Luni = 1;
        play.Do("scene Banca Cont Economii Vizualizare");
        Assert.Equal("0,75 %", Play.Text("Dobanda"));
        Assert.Equal("3 luni", Play.Text("Perioada"));
        Assert.Equal("20,00 Lei", Play.Text("Depozit"));
        Assert.Equal("20,15 Lei", Play.Text("DobandaAcumulata"));
        Assert.Equal("2 luni", Play.Text("Scadenta"));
    }

    [Fact]
    public void Job16_AccountStatement()
    {
        var play = Play.ToBank();
        play.Do("click CreditButton", "click Button Continue");
        // Bani drops from 200 to 190 and altele is set to 5. The last-month statement is expected
        // to show −10,00, the drop in Bani, and no other-income line.
        Play.Data.Bani = 190;
        Play.Account().currentRecord.altele = 5;
        // The two added records give the total view an opening balance of 50, materiale 4 + 6 = 10
        // and produse 20.
        Play.Account().records.Add(new Record { soldInitial = 50, materiale = 4, soldFinal = 46 });
        Play.Account().records.Add(new Record { soldInitial = 46, materiale = 6, produse = 20, soldFinal = 60 });
        play.Do("click StatementButton");
        Assert.Equal(GameConfig.ExtrasContTitluUltimaLuna, Play.Text("Title"));
        Assert.Equal("200,00", Play.Text("SumaSoldInitial"));
        Assert.Equal("-10,00", Play.Text("SumaAltelePlati"));
        Assert.False(Play.Active("SumaAlteleIncasari"));
        Assert.Equal("190,00", Play.Text("SumaSoldFinal"));
        Assert.False(Play.Active("ButtonRON") || Play.Active("ButtonEUR"));

        play.Do("click ArrowRight");
        Assert.Equal(GameConfig.ExtrasContTitluTotal, Play.Text("Title"));
        Assert.Equal("50,00", Play.Text("SumaSoldInitial"));
        Assert.Equal("10,00", Play.Text("SumaMaterial"));
        Assert.Equal("20,00", Play.Text("SumaProduse"));
        // The arrow sprites change in the total view, and ArrowLeft then returns to the last-month
        // view.
        Assert.Equal("Btn Extras Ultima Disabled", Play.Image("ArrowLeft").sprite.name);
        Assert.Equal("Btn Extras Inceput Enabled", Play.Image("ArrowRight").sprite.name);
        play.Do("click ArrowLeft");
        Assert.Equal(GameConfig.ExtrasContTitluUltimaLuna, Play.Text("Title"));

        play = Play.ToBank("Fata", "Complex");
        // On Complex, a EUR exchange of 10 shows on the EUR tab as 10,00 with a closing balance of
        // −10,00, and the RON texts are hidden.
        Play.Account(currency: global::Account.CurrencyType.EUR).currentRecord.schimbValutar = 10;
        play.Do("click StatementButton", "click ButtonEUR");
        Assert.False(Play.Active("TexteRON"));
        Assert.Equal("10,00", Play.Text("SumaSchimbValutarEUR"));
        Assert.Equal("-10,00", Play.Text("SumaSoldFinalEUR"));
    }

    [Fact]
    public void Job17_CurrencyExchange()
    {
        var play = Play.ToBank("Fata", "Complex");
        // At 4,50 lei per euro, 10 of the 20 EUR gives 45,00 lei. BaniEUR becomes 20 − 10 = 10 and
        // Bani 50 + 45 = 95, and both currency records note the exchange.
        Play.Data.BaniEUR = 20;
        play.Do("click ExchangeButton");
        Assert.Equal("1 EUR = 4,50 Lei", Play.Text("Curs"));
        play.Do("click 1", "click 0");
        Assert.Equal("45,00", Play.Text("ValoareRON"));
        play.Do("click Schimba");
        Assert.Equal(10, Play.Data.BaniEUR);
        Assert.Equal(95, Play.Data.Bani);
        Assert.Equal(45, Play.Account().currentRecord.schimbValutar);
        Assert.Equal(10, Play.Account(currency: global::Account.CurrencyType.EUR).currentRecord.schimbValutar);
        Assert.Equal("", Play.Text("ValoareEUR"));

        // 11 EUR is more than the 10 left, so the field turns red and Schimba changes nothing.
        play.Do("click 1", "click 1");
        Assert.Equal(Color.red, Play.Obj("ValoareEUR").GetComponent<Text>().color);
        play.Do("click Schimba");
        Assert.Equal(10, Play.Data.BaniEUR);
        Assert.Equal(95, Play.Data.Bani);

        // Under ro-RO the typed point still acts as the decimal point: 1.5 EUR shows 6,75 lei (1.5
        // × 4.5) and leaves 10 − 1.5 = 8.5.
        Play.InCulture("ro-RO", () => play.Do("click del", "click del", "click 1", "click .", "click 5"));
        Assert.Equal("6,75", Play.Text("ValoareRON"));
        play.Do("click Schimba");
        Assert.Equal(8.5m, Play.Data.BaniEUR);
    }
}

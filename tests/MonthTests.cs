/*
 * Checks what happens when a saved game is reopened on a later day: the month is closed into an
 * account record, savings come back with interest, rent and the credit instalment are charged, and
 * after month 11 the end screen shows. Each scenario back-dates the last access time and saves. It
 * then triggers the next load by restarting, by continuing the game or by loading the map. Job29
 * then checks the end screen's totals and both of its exits.
 */
using System;
using System.Linq;
using Xunit;

public class MonthTests
{
    /// <summary>The game was last played yesterday: the next scene load is a new day.</summary>
    static void Yesterday()
    {
        Play.Data.gameLastAccessTime = DateTime.Now.AddDays(-1);
        // Saving matters because the day change is only seen when a later load reads the save file
        // with the back-dated time.
        GameControl.instance.Save();
    }

    [Fact]
    public void Job28_AMonthPassesOnANewDay()
    {
        var play = Play.Funded();
        play.Do("click Atelier", "click Button Continue", "click SweingMachine", "click Button Continue", "click Inapoi",
            "click Banca", "click SavingsButton", "click 1", "click 0", "click 0", "click Depune", "click Button OK");
        // 200 from Funded, less 4 rent, less 4 for the sewing machine, less the 100 deposited in
        // savings, leaves 92.
        Assert.Equal(92, Play.Data.Bani);
        Yesterday();

        // Restart makes a new host on the same folder, so it loads the back-dated save and closes
        // one month.
        play = play.Restart();
        Assert.Equal(1, Play.Data.Luni);
        Assert.Null(Play.Account(global::Account.AccountType.Economii));
        // The savings account is gone and its 100 returns with the 0.75 recorded as dobanzi, while
        // 4 chirie and 13.375 rataCredit are taken: 92 + 100.75 − 4 − 13.375 = 175.375.
        Assert.Equal(92 + 100.75m - 4 - 13.375m, Play.Data.Bani);
        Record month = Play.Account().records.Single();
        Assert.Equal((0.75m, 0m, 4m, 13.375m), (month.dobanzi, month.economii, month.chirie, month.rataCredit));
        Assert.Equal(Play.Data.Bani, month.soldFinal);
        // The closed month's final balance becomes the opening balance of the new current record.
        Assert.Equal(Play.Data.Bani, Play.Account().currentRecord.soldInitial);

        Yesterday();
        play.Do("click ButtonContinueGame");
        Assert.Equal(2, Play.Data.Luni);
        Assert.Equal(2, Play.Account().records.Count);

        // Jumping to month 11 makes the next new day the last one, so the map load below lands on
        // the end screen.
        Play.Data.Luni = 11;
        Yesterday();
        play.Do("scene Harta");
        Assert.Equal("Game Ended", Play.Scene);
        Assert.True(Play.Data.GameCompleted);
        // Once the game is completed, loading the map again still shows the end screen and starts
        // no further month.
        play.Do("scene Harta");
        Assert.Equal("Game Ended", Play.Scene);

        // The Complex level opens an EUR current account as well, and each currency closes its own
        // record.
        play = Play.ToBank("Fata", "Complex");
        Play.Data.BaniEUR = 20;
        Yesterday();
        play.Do("scene Harta");
        Account eur = Play.Account(currency: global::Account.CurrencyType.EUR);
        Assert.Equal(20, eur.records.Single().soldFinal);
        Assert.Equal(20, eur.currentRecord.soldInitial);
        // No credit is taken on this path, so the RON account closes at the starting 50.
        Assert.Equal(50, Play.Account().records.Single().soldFinal);
    }

    [Fact]
    public void Job29_GameEnded()
    {
        var play = Play.Funded();
        Play.Data.ExercitiiCorecte = 3;
        Play.Data.ProductsSold.Add(new Thing { Model = "Rochie", price = 32 });
        Play.Data.Luni = 11;
        Yesterday();
        play.Do("scene Harta");
        Assert.Equal("Game Ended", Play.Scene);
        // The end screen formats amounts with a comma decimal and no space before the currency.
        Assert.Equal("186,63Lei", Play.Text("ContRONSuma"));
        // With no EUR account on the Simplu level, both EUR rows are hidden.
        Assert.False(Play.Active("ContEUR") || Play.Active("ContEURSuma"));
        Assert.Equal("0,00Lei", Play.Text("DepozitSuma"));
        Assert.Equal("1", Play.Text("ProduseSuma"));
        Assert.Equal("3", Play.Text("ExercitiiCorecteSuma"));
        Assert.Equal("0", Play.Text("ExercitiiGresiteSuma"));
        play.Do("click Continua");
        Assert.Equal("Harta", Play.Scene);
        // Continua keeps playing: the month counter restarts at 0 and the completed flag is
        // cleared.
        Assert.Equal((0, false), (Play.Data.Luni, Play.Data.GameCompleted));

        play = Play.ToBank("Baiat", "Complex");
        // A deposit of 20 with the period slider at 3 is made here, so the end screen below shows
        // a non-zero deposit amount.
        play.Do("click CreditButton", "click Button Continue", "click SavingsButton", "click 2", "click 0", "slider PerioadaSlider 3", "click Depune", "click Button OK");
        Play.Data.BaniEUR = 7;
        Play.Data.Luni = 11;
        Yesterday();
        play.Do("scene Harta");
        Assert.Equal("7,00EUR", Play.Text("ContEURSuma"));
        Assert.Equal("20,15Lei", Play.Text("DepozitSuma"));
        // JocNou starts over at character choice, with the character cleared.
        play.Do("click JocNou");
        Assert.Equal("Alege Personajul", Play.Scene);
        Assert.Equal((GameData.PersonajType.None, false), (Play.Data.Personaj, Play.Data.GameCompleted));
    }
}

/*
 * Covers the title screen and the save file. A fresh data folder offers only New Game, and
 * confirming it resets the money and moves to character choice. A saved game that is no longer new
 * offers Continue. Character, level, money and accounts survive a restart. A save that cannot be
 * read is logged and replaced by a new game.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    [Fact]
    public void Job1_TitleScreenOffersNewGameAndThenContinue()
    {
        // A new temp folder holds no save, so the game starts as new and shows only the New Game
        // button.
        var play = new Play();
        Assert.True(Play.Active("ButtonNewGameOnly"));
        Assert.False(Play.Active("ButtonNewGame"));
        Assert.False(Play.Active("ButtonContinueGame"));
        AudioSource music = GameControl.instance.GetMusicAudioSource();
        Assert.Equal("music", music.clip.name);
        Assert.True(music.loop);
        Assert.Equal(0.2f, music.volume);

        play.Do("click ButtonNewGameOnly");
        Assert.Equal(GameConfig.NewGameText, Play.Text("Message"));
        Assert.True(Play.Obj("Button OK").GetComponent<Image>().enabled);
        Assert.True(Play.Obj("Button Cancel").GetComponent<Image>().enabled);
        // The confirmation offers OK and Cancel, and the Continue button's image is switched off.
        Assert.False(Play.Obj("Button Continue").GetComponent<Image>().enabled);
        play.Do("click Button Cancel");
        Assert.False(Play.Active("MessageWindow(Clone)"));
        Assert.Equal("Intro", Play.Scene);

        // The money is changed first to show that confirming a new game resets it to the initial
        // amount.
        Play.Data.Bani = 7;
        play.Do("click ButtonNewGameOnly", "click Button OK");
        Assert.False(Play.Active("MessageWindow(Clone)"));
        Assert.Equal("Alege Personajul", Play.Scene);
        Assert.Equal(GameConfig.InitMoney, Play.Data.Bani);

        // Marking the game as not new and saving makes the restart offer New Game and Continue
        // together.
        Play.Data.isNew = false;
        GameControl.instance.Save();
        play = play.Restart();
        Assert.True(Play.Active("ButtonNewGame") && Play.Active("ButtonContinueGame"));
        Assert.False(Play.Active("ButtonNewGameOnly"));
        play.Do("click ButtonContinueGame");
        Assert.Equal("Harta", Play.Scene);
    }

    [Fact]
    public void Job2_SaveIsReadBackOnTheNextStart()
    {
        var play = new Play();
        // The save file is written as soon as the game starts.
        Assert.True(File.Exists(Path.Combine(play.Folder, "gameInfo.dat")));
        Play.Data.Personaj = GameData.PersonajType.Baiat;
        Play.Data.Nivel = GameData.NivelType.Complex;
        GameControl.instance.CreateAccount(Account.AccountType.Current, Account.CurrencyType.RON);
        // No Save call follows, yet the restart reads 75, the starting 50 plus 25, so the account
        // and money changes were written by these calls.
        GameControl.instance.AddMoney(25);

        play = play.Restart();
        Assert.Equal(75, Play.Data.Bani);
        Assert.Equal(GameData.PersonajType.Baiat, Play.Data.Personaj);
        Assert.Equal(GameData.NivelType.Complex, Play.Data.Nivel);
        // The first RON account's IBAN ends with " 1RON".
        Assert.EndsWith(" 1RON", Play.Data.accounts.Single().iban);
        Assert.Equal(41, GameConfig.TestsGrilaSimplu.tests.Length);
        Assert.Equal(55, GameConfig.TestsGrilaComplex.tests.Length);
        // Every Complex quiz question has exactly one correct answer.
        Assert.All(GameConfig.TestsGrilaComplex.tests, t => Assert.Single(t.answers, a => a.correct));
    }

    [Fact]
    public void Job2_UnreadableSaveStartsANewGame()
    {
        var play = new Play();
        GameControl.instance.AddMoney(25);
        // Overwriting the save with plain text makes it unreadable.
        File.WriteAllText(Path.Combine(play.Folder, "gameInfo.dat"), "not a save");

        play = play.Restart();
        // The failed load is logged, and the game falls back to fresh data marked as new.
        Assert.Contains(play.Log, l => l.Contains("Error loading gameInfo.dat"));
        Assert.Equal(GameConfig.InitMoney, Play.Data.Bani);
        Assert.True(Play.Data.isNew);
        Assert.True(Play.Active("ButtonNewGameOnly"));
    }
}

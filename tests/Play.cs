using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game played through the host on its own data folder, with what it printed.</summary>
public sealed class Play
{
    public readonly string Folder;
    public readonly List<string> Log = new List<string>();
    public GameHost Host { get; private set; }

    public Play(string folder = null)
    {
        Folder = folder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Host = new GameHost(Folder, Log.Add);
    }

    /// <summary>A new start of the game on the same data folder.</summary>
    public Play Restart()
    {
        return new Play(Folder);
    }

    /// <summary>A new game from the title screen up to the map, as a player taps through it.</summary>
    public static Play Begin(string character = "Fata", string level = "Simplu")
    {
        var play = new Play();
        play.Do("click ButtonNewGameOnly", "click Button OK", "click " + character, "click Inainte", "click " + level, "click Inainte");
        Assert.Equal("Harta", Scene);
        return play;
    }

    /// <summary>From the start to the bank with its current accounts open.</summary>
    public static Play ToBank(string character = "Fata", string level = "Simplu")
    {
        var play = Begin(character, level);
        play.Do("click Button Continue", "click Banca", "click Button Continue", "click CurentRON", "click Button Continue");
        if (level == "Complex")
            play.Do("click CurentEUR", "click Button Continue");
        play.Do("click NextButton");
        Assert.Equal("Banca", Scene);
        return play;
    }

    /// <summary>From the start to the map with the accounts open and the credit taken.</summary>
    public static Play Funded(string character = "Fata", string level = "Simplu")
    {
        var play = ToBank(character, level);
        play.Do("click CreditButton", "click Button Continue", "click Inapoi");
        Assert.Equal(200, Data.Bani);
        return play;
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public List<string> Do(params string[] commands)
    {
        int from = Log.Count;
        foreach (string command in commands)
            Host.Execute(command);
        return Log.Skip(from).ToList();
    }

    /// <summary>Runs <paramref name="act"/> as on a device set to <paramref name="culture"/>.</summary>
    public static void InCulture(string culture, Action act)
    {
        CultureInfo before = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        try
        {
            act();
        }
        finally
        {
            CultureInfo.CurrentCulture = before;
        }
    }

    public static GameData Data
    {
        get { return GameControl.instance.data; }
    }

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static Account Account(Account.AccountType type = global::Account.AccountType.Current, Account.CurrencyType currency = global::Account.CurrencyType.RON)
    {
        return GameControl.instance.GetAccount(type, currency);
    }

    public static GameObject Obj(string name)
    {
        return GameHost.Find(name);
    }

    public static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static Image Image(string name)
    {
        return Obj(name).GetComponent<Image>();
    }

    public static string Text(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }
}

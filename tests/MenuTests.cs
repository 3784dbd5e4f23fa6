/*
 * Covers the menus and the map HUD: choosing the character and level, the money gate on the shop
 * and workshop, and the HUD figures. It also covers the settings volume, the new-game and close
 * dialogs, the manual's narration and first-visit narration per scene. Tests start either from new
 * Play(), where ButtonNewGameOnly is offered, or from Play.Begin with a character and level.
 * Several call Restart to check what is kept in the saved data. Utility looks up the
 * UtilityScripts component on each use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static UtilityScripts Utility
    {
        get { return Play.Obj("UtilityScripts").GetComponent<UtilityScripts>(); }
    }

    [Fact]
    public void Job3_ChooseTheCharacter()
    {
        var play = new Play();
        play.Do("click ButtonNewGameOnly", "click Button OK");
        // Inainte stays hidden until a character is chosen, and the other character fades to a
        // quarter alpha.
        Assert.False(Play.Active("Inainte"));
        play.Do("click Fata");
        Assert.Equal(GameData.PersonajType.Fata, Play.Data.Personaj);
        Assert.Equal(Color.white, Play.Image("Fata").color);
        Assert.Equal(new Color(1, 1, 1, 0.25f), Play.Image("Baiat").color);
        // An unknown name logs an error and leaves the choice unchanged.
        Utility.SetPersonaj("Pisica");
        Assert.Contains(play.Log, l => l.StartsWith("Error SetPersonaj"));
        Assert.Equal(GameData.PersonajType.Fata, Play.Data.Personaj);
        play.Do("click Inainte");
        Assert.Equal("Alege Nivelul", Play.Scene);
        play.Restart();
        Assert.Equal(GameData.PersonajType.Fata, Play.Data.Personaj);

        // Once a character is chosen, loading the character scene again leads to Harta.
        Play.Begin().Do("scene Alege Personajul");
        Assert.Equal("Harta", Play.Scene);
    }

    [Fact]
    public void Job4And5_ChooseTheLevelWithTheCharactersLook()
    {
        var play = new Play();
        // Choosing a level clears isNew; the chosen button gets its -selected sprite and the other
        // reverts.
        play.Do("click ButtonNewGameOnly", "click Button OK", "click Fata", "click Inainte", "click Complex");
        Assert.Equal(GameData.NivelType.Complex, Play.Data.Nivel);
        Assert.False(Play.Data.isNew);
        Assert.Equal("Nivel Complex-selected", Play.Image("Complex").sprite.name);
        play.Do("click Simplu");
        Assert.Equal("Nivel Simplu-selected", Play.Image("Simplu").sprite.name);
        Assert.Equal("Nivel Complex", Play.Image("Complex").sprite.name);
        play.Do("click Inainte");
        Assert.Equal("Harta", Play.Scene);
        // After a restart, continuing keeps Simplu. The map and LoadSprite pick the _g or _b
        // variant of a sprite by the character.
        play.Restart().Do("click ButtonContinueGame");
        Assert.Equal(GameData.NivelType.Simplu, Play.Data.Nivel);
        Assert.Equal("harta personaj_g", Play.Image("Personaj").sprite.name);
        Assert.Equal("harta personaj_g", UtilityScripts.LoadSprite("harta personaj").texture.name);

        Play.Begin("Baiat");
        Assert.Equal("harta personaj_b", Play.Image("Personaj").sprite.name);
        Assert.Equal("harta personaj_b", UtilityScripts.LoadSprite("harta personaj").texture.name);
    }

    [Fact]
    public void Job6_MapOpensShopAndWorkshopOnlyWithEnoughMoney()
    {
        var play = Play.Begin();
        // With the starting 50 lei, the shop and workshop are disabled and grey, the message asks
        // for 150 more, and a click is reported as not interactable.
        foreach (string place in new[] { "Atelier", "Magazin" })
        {
            Assert.False(Play.Obj(place).GetComponent<Button>().interactable);
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Play.Image(place).color);
        }
        Assert.Equal("Pentru o afacere de success\r\nmai ai nevoie de 150.00 lei.\r\nMergi la Bancǎ sǎ iei un credit.", Play.Text("Message"));
        Assert.Contains("is not interactable", play.Do("click Magazin").Last());

        // At 200 lei, reloading the map enables both places; the workshop is loaded from the
        // character's own scene folder.
        Play.Data.Bani = 200;
        play.Do("scene Harta");
        Assert.True(Play.Obj("Atelier").GetComponent<Button>().interactable);
        Assert.Equal(Color.white, Play.Image("Magazin").color);
        play.Do("click Atelier");
        Assert.Equal("Scenes/Fata/Atelier/Atelier", SceneManager.GetActiveScene().path);
        play.Do("scene Harta", "click Magazin");
        Assert.Equal("Magazin", Play.Scene);
        Assert.Contains("scene: Scenes/Banca", play.Do("scene Harta", "click Banca"));
    }

    [Fact]
    public void Job7_HudShowsTheGameData()
    {
        Play.Begin();
        // The HUD starts at 50.00 lei, 0/10 stars, "0  luni" with two spaces and an empty time
        // bar.
        Assert.Equal("50.00", Play.Text("Numar Bani"));
        Assert.Equal("0/10", Play.Text("Numar Stele"));
        Assert.Equal("0  luni", Play.Text("Numar Luni"));
        Assert.Equal(0, Play.Image("Timp").fillAmount);
        Assert.Equal("0", Play.Text("TotalAccesoriiValoare"));
        Assert.False(Play.Active("Bara Bani EUR"));

        var play = Play.Begin("Fata", "Complex");
        // Three months fill the time bar to 0.25, and Complex adds the EUR bar and its own manual
        // cover.
        Play.Data.TotalConsumabil[0] = 3;
        Play.Data.Luni = 3;
        play.Do("scene Harta");
        Assert.Equal("3", Play.Text("TotalConsumabil1Valoare"));
        Assert.Equal(0.25f, Play.Image("Timp").fillAmount);
        Assert.True(Play.Active("Bara Bani EUR"));
        Assert.Equal("Coperta Manual Complex", Play.Image("Manual").sprite.name);
    }

    [Fact]
    public void Job8_SettingsChangeTheMusicVolume()
    {
        var play = Play.Begin();
        AudioSource music = GameControl.instance.GetMusicAudioSource();
        play.Do("click BtnSettings");
        // The slider opens at 0.2 and changes the music at once. Cancel restores 0.2 and closes;
        // Save stores 0.5 in gameVolume, which is applied after a restart.
        Assert.Equal(0.2f, Play.Obj("SettingsVolume").GetComponent<Slider>().value);
        play.Do("slider SettingsVolume 0.7");
        Assert.Equal(0.7f, music.volume);
        play.Do("click CancelSettings");
        Assert.Equal(0.2f, music.volume);
        Assert.False(Play.Active("SettingsScreen"));
        play.Do("click BtnSettings", "slider SettingsVolume 0.5", "click SaveSettings");
        Assert.Equal(0.5f, Play.Data.gameVolume);

        play.Restart();
        Assert.Equal(0.5f, GameControl.instance.GetMusicAudioSource().volume);
    }

    [Fact]
    public void Job9_NewGameAndCloseFromTheHud()
    {
        var play = Play.Begin();
        play.Do("click BtnNewGame");
        // The confirm window is placed under Canvas and disables BtnNewGame and BtnClose until it
        // is answered.
        Assert.Equal("Canvas", Play.Obj("MessageWindow(Clone)").transform.parent.name);
        Assert.False(Play.Obj("BtnNewGame").GetComponent<Button>().interactable);
        Assert.False(Play.Obj("BtnClose").GetComponent<Button>().interactable);
        play.Do("click Button Cancel");
        Assert.True(Play.Obj("BtnNewGame").GetComponent<Button>().interactable);
        Assert.True(Play.Obj("BtnClose").GetComponent<Button>().interactable);

        play.Do("click BtnNewGame", "click Button OK");
        // After OK, an InteractionMask blocks clicks and the character is reset to None. Two
        // goodbye clips play before Alege Personajul loads.
        Assert.Contains("covered by InteractionMask", play.Do("click BtnSettings").Last());
        Assert.Equal(GameData.PersonajType.None, Play.Data.Personaj);
        var sounds = play.Do("wait 1").Where(l => l.StartsWith("sound: ")).ToList();
        Assert.StartsWith("sound: 33 multumesc ca te-ai jucat", sounds[0]);
        Assert.StartsWith("sound: 34 abia astept sa ne revedem", sounds[1]);
        Assert.Equal("Alege Personajul", Play.Scene);

        play = Play.Begin();
        play.Do("click Button Continue", "click BtnClose");
        Assert.Equal(GameConfig.CloseGameText, Play.Text("Message"));
        play.Do("click Button Cancel");
        Assert.True(Play.Obj("BtnClose").GetComponent<Button>().interactable);
        // Quit is set only once the close dialog gets OK.
        Assert.False(play.Host.Quit);
        play.Do("click BtnClose", "click Button OK");
        Assert.True(play.Host.Quit);
    }

    [Fact]
    public void Job10_ManualOverlayAndScene()
    {
        var play = Play.Begin();
        // On Simplu the manual overlay shows only the Simplu content and plays ten narration clips
        // within 30 s, from clip 03 to clip 11.
        var heard = play.Do("click Manual", "wait 30").Where(l => l.StartsWith("sound: ")).ToList();
        Assert.True(Play.Active("ContentSimplu"));
        Assert.False(Play.Active("ContentComplex"));
        Assert.Equal(10, heard.Count);
        Assert.StartsWith("sound: simpla 03 prin troc", heard[0]);
        Assert.StartsWith("sound: simpla 11 monedele si bancnotele se folosesc pentru", heard[9]);
        // A second click 2.5 s into the coin story restarts it, so clips 1 to 3 are heard twice
        // before it runs on to 5.
        heard = play.Do("click PovesteaMonedei", "wait 2.5", "click PovesteaMonedei", "wait 30").Where(l => l.StartsWith("sound: ")).ToList();
        Assert.Equal(new[] { 1, 2, 3, 1, 2, 3, 4, 5 }.Select(i => "sound: povestea monedei " + i + " (volume 1)"), heard);
        // Closing the manual during the story leaves no clip playing afterwards.
        play.Do("click PovesteaMonedei", "wait 1.5", "click InchideManual");
        Assert.False(Play.Active("ManualScreen"));
        Assert.DoesNotContain(play.Do("wait 10"), l => l.StartsWith("sound: "));

        // BtnManual loads the Manual scene, and its first two clips play within 1.5 s. Inapoi
        // Manual unloads it, shows the map HUD again and leaves no sound.
        heard = play.Do("click BtnManual", "wait 1.5").Where(l => l.StartsWith("sound: ")).ToList();
        Assert.Equal(new[] { "sound: simpla 03 prin troc (volume 1)", "sound: simpla 04 banii se cistiga prin munca (volume 1)" }, heard);
        play.Do("click Inapoi Manual");
        Assert.False(SceneManager.GetSceneByName("Manual").IsValid());
        Assert.Equal("Harta", Play.Scene);
        Assert.True(Play.Active("Interfata"));
        Assert.DoesNotContain(play.Do("wait 5"), l => l.StartsWith("sound: "));

        play = Play.Begin("Baiat", "Complex");
        // On Complex the overlay opens silent, and a five-clip story clicked again after it
        // finished starts over at clip 1.
        Assert.DoesNotContain(play.Do("click Manual", "wait 5"), l => l.StartsWith("sound: "));
        Assert.True(Play.Active("ContentComplex"));
        heard = play.Do("click PovesteaMonedei", "wait 30").Where(l => l.StartsWith("sound: ")).ToList();
        Assert.Equal(5, heard.Count);
        Assert.StartsWith("sound: povestea monedei 5", heard[4]);
        heard = play.Do("click PovesteaMonedei", "wait 30").Where(l => l.StartsWith("sound: ")).ToList();
        Assert.Equal(5, heard.Count);
        Assert.StartsWith("sound: povestea monedei 1", heard[0]);
    }

    [Fact]
    public void Job11_SceneNarrationPlaysOnTheFirstVisit()
    {
        var play = new Play();
        // The sound icon and mask are hidden in the main menu.
        Assert.False(Play.Active("SoundIcon"));
        Assert.False(Play.Active("SoundMask"));

        var heard = play.Do("click ButtonNewGameOnly", "click Button OK", "click Fata", "click Inainte", "click Simplu", "click Inainte");
        // The first Harta visit plays clip 01 and marks it in SoundPlayed. The icon's animator
        // stays off and the mask hidden, and clicking the icon replays the clip.
        Assert.Contains("sound: 01 pentru a deschide o afacere de succes (volume 1)", heard);
        Assert.True(Play.Data.SoundPlayed["Harta"]);
        Animator icon = Play.Obj("SoundIcon").GetComponent<Animator>();
        Assert.Equal("Volume Animator", icon.runtimeAnimatorController.name);
        Assert.False(icon.GetBool("playing"));
        Assert.False(Play.Active("SoundMask"));
        Assert.Contains("sound: 01 pentru a deschide o afacere de succes (volume 1)", play.Do("click SoundIcon"));

        // A return to Harta does not replay clip 01, while the first bank and shop visits play
        // their own clips; SoundPlayed survives a restart.
        heard = play.Do("scene Banca", "scene Harta");
        Assert.Contains("sound: 19 la banca iti poti deschide un cont (volume 1)", heard);
        Assert.DoesNotContain("sound: 01 pentru a deschide o afacere de succes (volume 1)", heard);
        Assert.False(Play.Active("SoundMask"));
        Assert.Contains("sound: 13 bine ai venit la magazinul meu (volume 1)", play.Do("scene Magazin"));
        play.Restart();
        Assert.True(Play.Data.SoundPlayed.ContainsKey("Magazin"));
    }
}

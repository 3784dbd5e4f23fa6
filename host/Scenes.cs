// The host's part of Unity's build settings and scene files: the build list, in order, and what
// each scene holds.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using static Host.Kit;

namespace Host
{
    public static class Scenes
    {
        static readonly Dictionary<string, string[]> Models = new Dictionary<string, string[]>
        {
            { "Fata", new[] { GameConfig.FataModel1, GameConfig.FataModel2, GameConfig.FataModel3 } },
            { "Baiat", new[] { GameConfig.BaiatModel1, GameConfig.BaiatModel2, GameConfig.BaiatModel3 } },
        };

        /// <summary>The build list: index 0 is the Intro.</summary>
        public static IEnumerable<(string path, Action build)> BuildList()
        {
            yield return ("Scenes/Intro", Intro);
            yield return ("Scenes/Alege Personajul", AlegePersonajul);
            yield return ("Scenes/Alege Nivelul", AlegeNivelul);
            yield return ("Scenes/Harta", Harta);
            foreach (string path in new[] { "Banca", "Banca Deschidere Cont",
                "Banca Accesare Credit", "Banca Cont Economii", "Banca Cont Economii Vizualizare", "Banca Extras Cont",
                "Banca Schimb Valutar", "Magazin", "MagazinPOS" })
                yield return ("Scenes/" + path, CommonOnly);
            foreach (string gender in new[] { "Fata", "Baiat" })
            {
                string atelier = "Scenes/" + gender + "/Atelier/";
                yield return (atelier + "Atelier", CommonOnly);
                yield return (atelier + "Alege Model", CommonOnly);
                yield return (atelier + "Alege Material", CommonOnly);
                foreach (string model in Models[gender])
                {
                    yield return (atelier + model + "/Sablon", CommonOnly);
                    yield return (atelier + model + "/Puzzle", CommonOnly);
                    yield return (atelier + model + "/Accesorii", CommonOnly);
                }
                yield return (atelier + "Stabilire Pret", CommonOnly);
            }
            yield return ("Scenes/Exercitii/Grila/Grila", CommonOnly);
            yield return ("Scenes/Exercitii/Ecuatie/Ecuatie", CommonOnly);
            yield return ("Scenes/Exercitii/Ecuatie/Bani", CommonOnly);
            yield return ("Scenes/Game Ended", CommonOnly);
            yield return ("Scenes/Manual", Manual);
        }

        static void CommonOnly()
        {
            GameScene();
        }

        /// <summary>The common parts and the HUD, as every game scene after the level choice has.</summary>
        static Common GameScene()
        {
            Common common = Common();
            Hud(common);
            return common;
        }

        static void Intro()
        {
            Common common = Common();
            var intro = Script<IntroScript>("Intro", common.Canvas);
            intro.MessageWindow = Prefabs.MessageWindow;
            intro.ButtonNewGame = Button("ButtonNewGame", common.Canvas, intro, "StartNewGame").gameObject;
            intro.ButtonNewGameOnly = Button("ButtonNewGameOnly", common.Canvas, intro, "StartNewGame").gameObject;
            intro.ButtonContinueGame = Button("ButtonContinueGame", common.Canvas, intro, "ContinueGame").gameObject;
            intro.ButtonNewGame.transform.localPosition = new Vector3(0, 60, 0);
            intro.ButtonContinueGame.transform.localPosition = new Vector3(0, -60, 0);
        }
    
        static void AlegePersonajul()
        {
            Common common = Common();
            var script = Script<AlegePersonajulScript>("AlegePersonajul", common.Canvas);
            script.gameIsCurrentGameScene = "Harta";
            var next = Button("Inainte", common.Canvas, common.Utility, "changeScene", "Alege Nivelul");
            next.transform.localPosition = new Vector3(400, -300, 0);
            script.nextButton = next.gameObject;
            foreach (var (name, x) in new[] { ("Baiat", -200f), ("Fata", 200f) })
            {
                var button = Button(name, common.Canvas, common.Utility, "SetPersonaj", name);
                button.onClick.AddPersistentCall(common.Utility, "objectActivate", next.gameObject);
                button.transform.localPosition = new Vector3(x, 0, 0);
            }
        }

        static void AlegeNivelul()
        {
            Common common = Common();
            var script = Script<AlegeNivelulScript>("AlegeNivelul", common.Canvas);
            var next = Button("Inainte", common.Canvas, common.Utility, "changeScene", "Harta");
            next.transform.localPosition = new Vector3(400, -300, 0);
            script.nextButton = next.gameObject;
            var levels = Obj("Niveluri", common.Canvas);
            foreach (var (name, x) in new[] { ("Simplu", -200f), ("Complex", 200f) })
            {
                var button = Button(name, levels.transform, common.Utility, "SetNivel", name);
                button.GetComponent<Image>().sprite = Sprite("Nivel " + name);
                button.onClick.AddPersistentCall(common.Utility, "selectElement");
                button.onClick.AddPersistentCall(common.Utility, "objectActivate", next.gameObject);
                button.transform.localPosition = new Vector3(x, 0, 0);
            }
        }

        static void Harta()
        {
            Common common = GameScene();
            var map = Script<MapScript>("Harta", common.Canvas);
            map.MessageWindow = Prefabs.MessageWindow;
            Picture("Personaj", common.Canvas, "harta personaj_b", 0, -250);
            map.WorkshopObj = Button("Atelier", common.Canvas, common.Utility, "changeSceneByGender", "Atelier").gameObject;
            map.ShopObj = Button("Magazin", common.Canvas, common.Utility, "changeScene", "Magazin").gameObject;
            map.BankObj = Button("Banca", common.Canvas, common.Utility, "changeScene", "Banca").gameObject;
            map.WorkshopObj.transform.localPosition = new Vector3(-300, 0, 0);
            map.BankObj.transform.localPosition = new Vector3(300, 0, 0);
        }

        /// <summary>The HUD `Interfata` with its settings and manual screens and the 10 lei banknote.</summary>
        static void Hud(Common common)
        {
            var hud = Obj("Interfata", common.Canvas, 0, 340);
            var script = hud.AddComponent<InterfaceScript>();
            script.NewGameMessageWindow = Prefabs.MessageWindow;
            Label("Numar Bani", hud.transform, "", -450);
            Label("Numar Bani EUR", Picture("Bara Bani EUR", hud.transform, null, -330).transform);
            Label("Numar Stele", hud.transform, "", -210);
            Label("Numar Luni", Picture("Bara Luni", hud.transform, null, -90).transform);
            Picture("Timp", hud.transform, null, -90, -30);
            Label("TotalConsumabil1Valoare", hud.transform, "", 30);
            Label("TotalConsumabil2Valoare", hud.transform, "", 90);
            Label("TotalAccesoriiValoare", hud.transform, "", 150);
            Button("Manual", hud.transform, script, "ShowManualScreen").transform.localPosition = new Vector3(-450, -620, 0);
            Button("BtnSettings", hud.transform, script, "ShowSettings").transform.localPosition = new Vector3(220, 0, 0);
            Button("BtnManual", hud.transform, script, "ShowManual").transform.localPosition = new Vector3(280, 0, 0);
            Button("BtnExercitii", hud.transform, common.Utility, "ChooseRandomTest").transform.localPosition = new Vector3(340, 0, 0);
            script.BtnNewGame = Button("BtnNewGame", hud.transform, script, "StartNewGame").gameObject;
            script.BtnClose = Button("BtnClose", hud.transform, script, "CloseGame").gameObject;
            script.BtnNewGame.transform.localPosition = new Vector3(400, 0, 0);
            script.BtnClose.transform.localPosition = new Vector3(460, 0, 0);

            script.SettingsScreen = Obj("SettingsScreen", common.Canvas, active: false);
            script.SettingsVolume = Picture("SettingsVolume", script.SettingsScreen.transform, null, 0, 50).gameObject;
            script.SettingsVolume.AddComponent<Slider>().onValueChanged.AddPersistentCall(script, "SettingsVolumeChanged");
            Button("SaveSettings", script.SettingsScreen.transform, script, "SaveSettings").transform.localPosition = new Vector3(-100, -50, 0);
            Button("CancelSettings", script.SettingsScreen.transform, script, "CancelSettings").transform.localPosition = new Vector3(100, -50, 0);

            script.ManualScreen = Obj("ManualScreen", common.Canvas, active: false);
            script.Scroll = Obj("Scroll", script.ManualScreen.transform);
            script.Scroll.AddComponent<ScrollRect>();
            script.ContentSimplu = Obj("ContentSimplu", script.Scroll.transform);
            script.ContentComplex = Obj("ContentComplex", script.Scroll.transform);
            Button("PovesteaMonedei", script.ManualScreen.transform, script, "PlayPovesteaMonedei").transform.localPosition = new Vector3(-100, -300, 0);
            Button("InchideManual", script.ManualScreen.transform, script, "HideManualScreen").transform.localPosition = new Vector3(100, -300, 0);

            script.Bancnota10 = Picture("Bancnota10", hud.transform, "bancnota10", 0, -340).gameObject;
            script.Bancnota10.AddComponent<Bancnota10Script>();
            script.Bancnota10.AddComponent<Animator>().AddAnimationEvent("Bancnota10 Animation", "AnimationEnded");
            script.Bancnota10.SetActive(false);
        }

        /// <summary>Opened additively over a game scene: only its own objects.</summary>
        static void Manual()
        {
            var canvas = Obj("ManualCanvas", null);
            canvas.AddComponent<Canvas>();
            canvas.transform.localScale = new Vector3(Engine.CanvasScale, Engine.CanvasScale, 1);
            var script = Script<ManualScript>("ManualScript", canvas.transform);
            Button("Inapoi Manual", canvas.transform, script, "GoBack").transform.localPosition = new Vector3(-450, 330, 0);
        }
    }
}

// The host's part of Unity's build settings and scene files: the build list, in order, and what
// each scene holds.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using static Host.Kit;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Each builder here runs when its scene loads and is followed by Kit.FinishScene; positions
    /// are local to the parent passed in.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Three model folder names per gender key, used in this order by BuildList to make each
        /// model's scene paths.
        /// </summary>
        static readonly Dictionary<string, string[]> Models = new Dictionary<string, string[]>
        {
            { "Fata", new[] { GameConfig.FataModel1, GameConfig.FataModel2, GameConfig.FataModel3 } },
            { "Baiat", new[] { GameConfig.BaiatModel1, GameConfig.BaiatModel2, GameConfig.BaiatModel3 } },
        };

        /// <summary>The build list: index 0 is the Intro.</summary>
        public static IEnumerable<(string path, Action build)> BuildList()
        {
            // Yield order is the build index: 13 fixed scenes, 13 per gender (Atelier, Alege
            // Model, Alege Material, three scenes for each of three models, Stabilire Pret), then
            // five more, 44 in all, so Intro is 0 and Manual 43.
            yield return ("Scenes/Intro", Intro);
            yield return ("Scenes/Alege Personajul", AlegePersonajul);
            yield return ("Scenes/Alege Nivelul", AlegeNivelul);
            yield return ("Scenes/Harta", Harta);
            yield return ("Scenes/Banca", Banca);
            yield return ("Scenes/Banca Deschidere Cont", BancaDeschidereCont);
            yield return ("Scenes/Banca Accesare Credit", BancaAccesareCredit);
            yield return ("Scenes/Banca Cont Economii", BancaContEconomii);
            yield return ("Scenes/Banca Cont Economii Vizualizare", BancaContEconomiiVizualizare);
            yield return ("Scenes/Banca Extras Cont", BancaExtrasCont);
            yield return ("Scenes/Banca Schimb Valutar", BancaSchimbValutar);
            yield return ("Scenes/Magazin", Magazin);
            yield return ("Scenes/MagazinPOS", MagazinPOS);
            foreach (string gender in new[] { "Fata", "Baiat" })
            {
                string atelier = "Scenes/" + gender + "/Atelier/";
                // A new local on each pass, so each Atelier builder keeps its own value: true for
                // Fata, false for Baiat.
                bool girl = gender == "Fata";
                yield return (atelier + "Atelier", () => Atelier(girl));
                yield return (atelier + "Alege Model", AlegeModel);
                yield return (atelier + "Alege Material", AlegeMaterial);
                foreach (string model in Models[gender])
                {
                    // Also a new local per model, so each Sablon's button leads to the same
                    // model's Puzzle and each Puzzle's to that model's Accesorii.
                    string scenes = atelier + model + "/";
                    yield return (scenes + "Sablon", () => Sablon(scenes + "Puzzle"));
                    yield return (scenes + "Puzzle", () => Puzzle(scenes + "Accesorii"));
                    yield return (scenes + "Accesorii", Accesorii);
                }
                yield return (atelier + "Stabilire Pret", StabilirePret);
            }
            yield return ("Scenes/Exercitii/Grila/Grila", Grila);
            yield return ("Scenes/Exercitii/Ecuatie/Ecuatie", Ecuatie);
            yield return ("Scenes/Exercitii/Ecuatie/Bani", Bani);
            yield return ("Scenes/Game Ended", GameEnded);
            yield return ("Scenes/Manual", Manual);
        }

        /// <summary>The common parts and the HUD, as every game scene after the level choice has; the
        /// exercise scenes pass false so that their exercises button keeps the way back.</summary>
        static Common GameScene(bool readLastScene = true)
        {
            // Common comes first because Hud hangs under its Canvas and wires buttons to its
            // Utility.
            Common common = Common();
            Hud(common, readLastScene);
            return common;
        }

        static void Intro()
        {
            // No HUD here, only the shared parts and the Intro's own buttons.
            Common common = Common();
            var intro = Script<IntroScript>("Intro", common.Canvas);
            intro.MessageWindow = Prefabs.MessageWindow;
            intro.ButtonNewGame = Button("ButtonNewGame", common.Canvas, intro, "StartNewGame").gameObject;
            intro.ButtonNewGameOnly = Button("ButtonNewGameOnly", common.Canvas, intro, "StartNewGame").gameObject;
            intro.ButtonContinueGame = Button("ButtonContinueGame", common.Canvas, intro, "ContinueGame").gameObject;
            // ButtonNewGameOnly is left at (0, 0), while the other two sit at y 60 and -60.
            intro.ButtonNewGame.transform.localPosition = new Vector3(0, 60, 0);
            intro.ButtonContinueGame.transform.localPosition = new Vector3(0, -60, 0);
        }
    
        static void AlegePersonajul()
        {
            Common common = Common();
            var script = Script<AlegePersonajulScript>("AlegePersonajul", common.Canvas);
            script.gameIsCurrentGameScene = "Harta";
            // Inainte leads to Alege Nivelul and is handed to the script as nextButton.
            var next = Button("Inainte", common.Canvas, common.Utility, "changeScene", "Alege Nivelul");
            next.transform.localPosition = new Vector3(400, -300, 0);
            script.nextButton = next.gameObject;
            foreach (var (name, x) in new[] { ("Baiat", -200f), ("Fata", 200f) })
            {
                var button = Button(name, common.Canvas, common.Utility, "SetPersonaj", name);
                // Each character button first calls SetPersonaj with its own name, then activates
                // Inainte.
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
                // A level button calls SetNivel with its name, then selectElement, then activates
                // Inainte; its sprite is "Nivel " plus that name.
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
            // Goes through changeSceneByGender with "Atelier" rather than a fixed path, since the
            // build list holds one Atelier per gender.
            map.WorkshopObj = Button("Atelier", common.Canvas, common.Utility, "changeSceneByGender", "Atelier").gameObject;
            // Magazin is left at (0, 0), between Atelier at x -300 and Banca at 300.
            map.ShopObj = Button("Magazin", common.Canvas, common.Utility, "changeScene", "Magazin").gameObject;
            map.BankObj = Button("Banca", common.Canvas, common.Utility, "changeScene", "Banca").gameObject;
            map.WorkshopObj.transform.localPosition = new Vector3(-300, 0, 0);
            map.BankObj.transform.localPosition = new Vector3(300, 0, 0);
        }

        /// <summary>The HUD `Interfata` with its settings and manual screens and the 10 lei banknote.</summary>
        static void Hud(Common common, bool readLastScene)
        {
            // The HUD sits at canvas y 340 and its children are placed relative to it: the Manual
            // button's y of -620 puts it at canvas y -280, and Bancnota10's -340 at canvas y 0.
            var hud = Obj("Interfata", common.Canvas, 0, 340);
            var script = hud.AddComponent<InterfaceScript>();
            script.NewGameMessageWindow = Prefabs.MessageWindow;
            // Counters run along the bar at x -450, -330, -210, -90, 30, 90 and 150; the EUR money
            // and months counters are children of their bar pictures.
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
            // readLastScene becomes the argument of ChooseRandomTest.
            Button("BtnExercitii", hud.transform, common.Utility, "ChooseRandomTest", readLastScene).transform.localPosition = new Vector3(340, 0, 0);
            script.BtnNewGame = Button("BtnNewGame", hud.transform, script, "StartNewGame").gameObject;
            script.BtnClose = Button("BtnClose", hud.transform, script, "CloseGame").gameObject;
            script.BtnNewGame.transform.localPosition = new Vector3(400, 0, 0);
            script.BtnClose.transform.localPosition = new Vector3(460, 0, 0);

            // The settings and manual screens hang under the canvas, not the HUD, and start
            // inactive.
            script.SettingsScreen = Obj("SettingsScreen", common.Canvas, active: false);
            script.SettingsVolume = Picture("SettingsVolume", script.SettingsScreen.transform, null, 0, 50).gameObject;
            // Each change of the volume slider calls SettingsVolumeChanged.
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
            // The AnimationEnded event belongs to the "Bancnota10 Animation" clip; the banknote
            // starts hidden.
            script.Bancnota10.AddComponent<Animator>().AddAnimationEvent("Bancnota10 Animation", "AnimationEnded");
            script.Bancnota10.SetActive(false);
        }

        /// <summary>Opened additively over a game scene: only its own objects.</summary>
        static void Manual()
        {
            // Its own canvas and no Common, so Kit's building field stays null and FinishScene
            // adds no icon or mask.
            Transform canvas = Canvas("ManualCanvas");
            var script = Script<ManualScript>("ManualScript", canvas);
            Button("Inapoi Manual", canvas, script, "GoBack").transform.localPosition = new Vector3(-450, 330, 0);
        }
    
        /// <summary>A back button to the named scene, at the top left.</summary>
        static void Back(Common common, string scene)
        {
            Button("Inapoi", common.Canvas, common.Utility, "changeScene", scene).transform.localPosition = new Vector3(-450, 280, 0);
        }

        /// <summary>The keys 0 to 9, "." and "del", each calling PressButton with its name.</summary>
        static void Keys(Transform parent, Object target)
        {
            // Laid out three per row in this order, at x = 200 + column × 60 and y = 100 − row ×
            // 60, so "1" lands at (200, 100) and "del", index 11, at (320, -80).
            string[] keys = { "1", "2", "3", "4", "5", "6", "7", "8", "9", ".", "0", "del" };
            for (int i = 0; i < keys.Length; i++)
                Button(keys[i], parent, target, "PressButton", keys[i]).transform.localPosition = new Vector3(200 + i % 3 * 60, 100 - i / 3 * 60, 0);
        }

        static GameObject Value(string name, Transform parent, float y)
        {
            // An empty label; the script receives its GameObject and fills in the text.
            return Label(name, parent, "", 0, y).gameObject;
        }

        static void Banca()
        {
            Common common = GameScene();
            var bank = Script<BancaScript>("Banca", common.Canvas);
            bank.MessageWindow = Prefabs.MessageWindow;
            bank.CreditButton = Button("CreditButton", common.Canvas, bank, "CreateCredit").gameObject;
            bank.StatementButton = Button("StatementButton", common.Canvas, common.Utility, "changeScene", "Banca Extras Cont").gameObject;
            bank.SavingsButton = Button("SavingsButton", common.Canvas, common.Utility, "changeScene", "Banca Cont Economii").gameObject;
            bank.ExchangeButton = Button("ExchangeButton", common.Canvas, common.Utility, "changeScene", "Banca Schimb Valutar").gameObject;
            // The four buttons line up at x -300, -100, 100 and 300; only CreditButton calls the
            // bank script, the other three change scene.
            for (int i = 0; i < 4; i++)
                new[] { bank.CreditButton, bank.StatementButton, bank.SavingsButton, bank.ExchangeButton }[i].transform.localPosition = new Vector3(-300 + i * 200, 0, 0);
            Back(common, "Harta");
        }

        static void BancaDeschidereCont()
        {
            Common common = GameScene();
            var open = Script<BancaDeschidereScript>("BancaDeschidere", common.Canvas);
            open.MessageWindow = Prefabs.MessageWindow;
            var ron = Button("CurentRON", common.Canvas, open, "DeschideContCurentRON");
            var eur = Button("CurentEUR", common.Canvas, open, "DeschideContCurentEUR");
            // Both account buttons get an Outline, with each account label as the button's child.
            ron.gameObject.AddComponent<Outline>();
            eur.gameObject.AddComponent<Outline>();
            ron.transform.localPosition = new Vector3(-200, 0, 0);
            eur.transform.localPosition = new Vector3(200, 0, 0);
            open.RON = Label("RON", ron.transform, "Cont curent RON").gameObject;
            open.EUR = Label("EUR", eur.transform, "Cont curent EUR").gameObject;
            // NextButton calls CheckAccounts on the script instead of changing scene itself.
            open.NextButton = Button("NextButton", common.Canvas, open, "CheckAccounts").gameObject;
            open.NextButton.transform.localPosition = new Vector3(400, -300, 0);
        }

        static void BancaAccesareCredit()
        {
            Common common = GameScene();
            var credit = Script<BancaAccesareCreditScript>("BancaAccesareCredit", common.Canvas);
            credit.MessageWindow = Prefabs.MessageWindow;
            // The three values hang under the script's own object, stacked at y 60, 0 and -60.
            credit.Suma = Value("Suma", credit.transform, 60);
            credit.Dobanda = Value("Dobanda", credit.transform, 0);
            credit.Perioada = Value("Perioada", credit.transform, -60);
            Back(common, "Banca");
        }

        static void BancaContEconomii()
        {
            Common common = GameScene();
            var savings = Script<BancaContEconomiiScript>("BancaContEconomii", common.Canvas);
            savings.MessageWindow = Prefabs.MessageWindow;
            savings.Suma = Value("Suma", savings.transform, 60);
            savings.Dobanda = Value("Dobanda", savings.transform, 0);
            savings.Perioada = Value("Perioada", savings.transform, -60);
            // A whole-number slider from 1 to 12, each change calling ValueChangeCheck.
            savings.PerioadaSlider = Picture("PerioadaSlider", savings.transform, null, 0, -120).gameObject.AddComponent<Slider>();
            savings.PerioadaSlider.minValue = 1;
            savings.PerioadaSlider.maxValue = 12;
            savings.PerioadaSlider.wholeNumbers = true;
            savings.PerioadaSlider.onValueChanged.AddPersistentCall(savings, "ValueChangeCheck");
            // The keys call PressButton on the savings script, and Depune calls Deposit.
            Keys(savings.transform, savings);
            Button("Depune", savings.transform, savings, "Deposit").transform.localPosition = new Vector3(0, -250, 0);
            Back(common, "Banca");
        }

        static void BancaContEconomiiVizualizare()
        {
            Common common = GameScene();
            var view = Script<BancaContEconomiiVizualizareScript>("BancaContEconomiiVizualizare", common.Canvas);
            // Five values stacked from y 120 down to -120 in steps of 60.
            view.Dobanda = Value("Dobanda", view.transform, 120);
            view.Perioada = Value("Perioada", view.transform, 60);
            view.Depozit = Value("Depozit", view.transform, 0);
            view.DobandaAcumulata = Value("DobandaAcumulata", view.transform, -60);
            view.Scadenta = Value("Scadenta", view.transform, -120);
            Back(common, "Banca");
        }

        static void BancaExtrasCont()
        {
            Common common = GameScene();
            var statement = Script<BancaExtrasContScript>("BancaExtrasCont", common.Canvas);
            statement.Title = Value("Title", statement.transform, 250);
            statement.ArrowLeft = Button("ArrowLeft", statement.transform, statement, "ShowLeft").gameObject;
            statement.ArrowRight = Button("ArrowRight", statement.transform, statement, "ShowRight").gameObject;
            statement.ArrowLeft.transform.localPosition = new Vector3(-300, 250, 0);
            statement.ArrowRight.transform.localPosition = new Vector3(300, 250, 0);
            foreach (var (name, method, x) in new[] { ("ButtonRON", "ShowRON", -100f), ("ButtonEUR", "ShowEUR", 100f) })
            {
                // Each currency button is a label with a Button added; name.Substring(6) drops
                // "Button", so the labels read "RON" and "EUR".
                var button = Label(name, statement.transform, name.Substring(6), x, 200).gameObject.AddComponent<Button>();
                button.onClick.AddPersistentCall(statement, method);
                button.gameObject.AddComponent<Outline>();
            }
            // The loop keeps no references, so the two buttons are fetched back by name.
            statement.ButtonRON = statement.transform.Find("ButtonRON").gameObject;
            statement.ButtonEUR = statement.transform.Find("ButtonEUR").gameObject;
            statement.TexteRON = Obj("TexteRON", statement.transform);
            statement.TexteEUR = Obj("TexteEUR", statement.transform);
            int row = 0;
            // Each call takes the next row at y = 150 − 22 × row, so the sixteen RON lines run
            // from 150 down to 150 − 22 × 15 = −180.
            GameObject Line(GameObject texts, string name)
            {
                return Value(name, texts.transform, 150 - 22 * row++);
            }
            statement.SumaSoldInitial = Line(statement.TexteRON, "SumaSoldInitial");
            statement.SumaProduse = Line(statement.TexteRON, "SumaProduse");
            statement.SumaStelute = Line(statement.TexteRON, "SumaStelute");
            statement.SumaMaterial = Line(statement.TexteRON, "SumaMaterial");
            statement.SumaChirie = Line(statement.TexteRON, "SumaChirie");
            statement.SumaUtilitati = Line(statement.TexteRON, "SumaUtilitati");
            statement.SumaMaterialeCuratenie = Line(statement.TexteRON, "SumaMaterialeCuratenie");
            statement.SumaRambursCredit = Line(statement.TexteRON, "SumaRambursCredit");
            statement.SumaSalarii = Line(statement.TexteRON, "SumaSalarii");
            statement.SumaSchimbValutar = Line(statement.TexteRON, "SumaSchimbValutar");
            statement.SumaContEconomiiPlati = Line(statement.TexteRON, "SumaContEconomiiPlati");
            statement.SumaContEconomiiIncasari = Line(statement.TexteRON, "SumaContEconomiiIncasari");
            statement.SumaContEconomiiDobanzi = Line(statement.TexteRON, "SumaContEconomiiDobanzi");
            statement.SumaAltelePlati = Line(statement.TexteRON, "SumaAltelePlati");
            statement.SumaAlteleIncasari = Line(statement.TexteRON, "SumaAlteleIncasari");
            statement.SumaSoldFinal = Line(statement.TexteRON, "SumaSoldFinal");
            // Restarting the count puts the four EUR lines on the rows of the first four RON
            // lines, under their own parent TexteEUR.
            row = 0;
            statement.SumaSoldInitialEUR = Line(statement.TexteEUR, "SumaSoldInitialEUR");
            statement.SumaVenituriEUR = Line(statement.TexteEUR, "SumaVenituriEUR");
            statement.SumaSchimbValutarEUR = Line(statement.TexteEUR, "SumaSchimbValutarEUR");
            statement.SumaSoldFinalEUR = Line(statement.TexteEUR, "SumaSoldFinalEUR");
            Back(common, "Banca");
        }

        static void BancaSchimbValutar()
        {
            Common common = GameScene();
            var exchange = Script<BancaSchimbValutarScript>("BancaSchimbValutar", common.Canvas);
            exchange.Curs = Value("Curs", exchange.transform, 120);
            exchange.ValoareEUR = Value("ValoareEUR", exchange.transform, 60);
            exchange.ValoareRON = Value("ValoareRON", exchange.transform, 0);
            // The keys call PressButton on the exchange script, and Schimba calls Exchange.
            Keys(exchange.transform, exchange);
            Button("Schimba", exchange.transform, exchange, "Exchange").transform.localPosition = new Vector3(0, -250, 0);
            Back(common, "Banca");
        }
    
        static void Magazin()
        {
            Common common = GameScene();
            var shop = Script<MagazinScript>("Magazin", common.Canvas);
            shop.BuySellWindow = Prefabs.BuySellWindow;
            shop.MoneyParticles = Obj("MoneyParticles", shop.transform, 0, 200);
            shop.MoneyParticles.AddComponent<ParticleSystem>();
            // Fata Cumpara and Baiat Cumpara share x -350, and the two Vinde pictures share x 350,
            // all at y 100.
            foreach (var (name, x) in new[] { ("Fata Cumpara", -350f), ("Baiat Vinde", 350f), ("Fata Vinde", 350f), ("Baiat Cumpara", -350f) })
                Picture(name, shop.transform, null, x, 100);
            // Buy buttons at x -150, 0 and 150, each passing its number 1 to 3 to BuyConsumable.
            for (int i = 1; i <= 3; i++)
                Button("Cumpara " + i, shop.transform, shop, "BuyConsumable", i).transform.localPosition = new Vector3(-150 + 150 * (i - 1), -150, 0);
            // The names come from row 0 of GameConfig.NumeConsumabil, columns 0 and 1, each shown
            // twice at different heights.
            Label("Denumire1", shop.transform, GameConfig.NumeConsumabil[0, 0], -150, -200);
            Label("Denumire2", shop.transform, GameConfig.NumeConsumabil[0, 1], 0, -200);
            Label("DenumireStoc1", shop.transform, GameConfig.NumeConsumabil[0, 0], -150, -280);
            Label("DenumireStoc2", shop.transform, GameConfig.NumeConsumabil[0, 1], 0, -280);
            Back(common, "Harta");
        }

        static void MagazinPOS()
        {
            Common common = GameScene();
            var pos = Script<MagazinPOSScript>("MagazinPOS", common.Canvas);
            Picture("POS", pos.transform, null, -200, 0);
            pos.NextButton = Button("NextButton", pos.transform, pos, "Continue").gameObject;
            pos.NextButton.transform.localPosition = new Vector3(400, -300, 0);
            // This back button calls the POS script's Back instead of changeScene, and the card
            // also gets it.
            var back = Button("Inapoi", common.Canvas, pos, "Back");
            back.transform.localPosition = new Vector3(-450, 280, 0);
            var card = Picture("Card", pos.transform, null, 250, 0).gameObject.AddComponent<DragAndDropCardPOS>();
            ((RectTransform)card.transform).sizeDelta = new Vector2(200, 120);
            card.BackButton = back.gameObject;
            card.NextButton = pos.NextButton;
            // The swipe sound is found through ResourceDB by the name "card swipe".
            card.Sound = Resources.Load<AudioClip>(ResourceDB.GetAsset("card swipe").ResourcesPath);
        }
    
        /// <summary>The names of a model's puzzle parts: `part-1` to `part-3`.</summary>
        public static readonly string[] Parts = { "1", "2", "3" };

        static Button Next(Common common, Object target, string method, params object[] args)
        {
            // Every Inainte made here sits at (400, -300).
            Button next = Button("Inainte", common.Canvas, target, method, args);
            next.transform.localPosition = new Vector3(400, -300, 0);
            return next;
        }

        static void Atelier(bool girl)
        {
            Common common = GameScene();
            var workshop = Script<AtelierScript>("Atelier", common.Canvas);
            workshop.MessageWindow = Prefabs.MessageWindow;
            workshop.utilityScripts = common.Utility;
            // The Fata workshop gets only SweingMachine and the Baiat one only ToolSet; the other
            // field stays unset.
            if (girl)
                workshop.SweingMachine = Button("SweingMachine", workshop.transform, workshop, "SewingMachineClicked").gameObject;
            else
                workshop.ToolSet = Button("ToolSet", workshop.transform, workshop, "ToolsClicked").gameObject;
            // The sales panel at x 300 holds eight values from y 90 down to -120 in steps of 30,
            // the RON totals above the EUR ones.
            var panel = Obj("DetaliiVanzare", workshop.transform, 300, 0);
            workshop.TotalModel1Valoare = Value("TotalModel1Valoare", panel.transform, 90);
            workshop.TotalModel2Valoare = Value("TotalModel2Valoare", panel.transform, 60);
            workshop.TotalModel3Valoare = Value("TotalModel3Valoare", panel.transform, 30);
            workshop.TotalText = Value("TotalText", panel.transform, 0);
            workshop.TotalModel1ValoareEUR = Value("TotalModel1ValoareEUR", panel.transform, -30);
            workshop.TotalModel2ValoareEUR = Value("TotalModel2ValoareEUR", panel.transform, -60);
            workshop.TotalModel3ValoareEUR = Value("TotalModel3ValoareEUR", panel.transform, -90);
            workshop.TotalTextEUR = Value("TotalTextEUR", panel.transform, -120);
            Back(common, "Harta");
        }

        static void AlegeModel()
        {
            Common common = GameScene();
            Script<AtelierAlegeModelScript>("AlegeModel", common.Canvas);
            var models = Obj("Modele", common.Canvas);
            for (int i = 1; i <= 3; i++)
            {
                // Model buttons at x -300, 0 and 300, each calling showButtonOutlineByGender.
                Button("Model" + i, models.transform, common.Utility, "showButtonOutlineByGender").transform.localPosition = new Vector3(-300 + 300 * (i - 1), 50, 0);
                for (int j = 1; j <= 2; j++)
                    Label("Model" + i + "Consumabil" + j + "Valoare", common.Canvas, "", -330 + 300 * (i - 1) + 60 * (j - 1), -50);
            }
            // Inainte passes the Modele object to SetUserPreferenceModel.
            Next(common, common.Utility, "SetUserPreferenceModel", models);
        }

        static void AlegeMaterial()
        {
            Common common = GameScene();
            Script<AtelierAlegeMaterialScript>("AlegeMaterial", common.Canvas);
            var materials = Obj("Materiale", common.Canvas);
            for (int i = 1; i <= 3; i++)
            {
                // Each outline starts with its Image disabled, at the x of its material button.
                Picture("Material " + i + " Outline", materials.transform, null, -300 + 300 * (i - 1)).enabled = false;
                Button("Material " + i, materials.transform, common.Utility, "showMaterialButtonOutline").transform.localPosition = new Vector3(-300 + 300 * (i - 1), 0, 0);
            }
            // Inainte passes the Materiale object to SetUserPreferenceMaterial.
            Next(common, common.Utility, "SetUserPreferenceMaterial", materials);
        }

        /// <summary>The template: eight contour points on a circle around the material.</summary>
        static void Sablon(string puzzle)
        {
            Common common = GameScene();
            // The template script goes on the canvas itself, not on a child object.
            var cut = common.Canvas.gameObject.AddComponent<AtelierDecupeazaSablon>();
            cut.Material = Picture("Material", common.Canvas).gameObject;
            cut.Contur = Obj("Contur", common.Canvas);
            for (int i = 0; i < 8; i++)
                Picture("Punct " + (i + 1), cut.Contur.transform, null, 150 * (float)Math.Cos(i * Math.PI / 4), 150 * (float)Math.Sin(i * Math.PI / 4));
            Button("Buton Inainte", common.Canvas, common.Utility, "changeScene", puzzle).transform.localPosition = new Vector3(400, -300, 0);
        }

        /// <summary>The puzzle: the model's parts in their places, and the table they are laid on.</summary>
        static void Puzzle(string accessories)
        {
            Common common = GameScene();
            Script<AtelierPuzzleScript>("AtelierPuzzle", common.Canvas);
            // Model sits at canvas x 150, so the Tavita table at local x -450 lands at canvas x
            // -300, sized 150 by 450.
            var model = Obj("Model", common.Canvas, 150, 0).AddComponent<ModelPuzzle>();
            model.table = Picture("Tavita", model.transform, null, -450, 0).gameObject;
            ((RectTransform)model.table.transform).sizeDelta = new Vector2(150, 450);
            for (int i = 0; i < Parts.Length; i++)
                Picture("part-" + Parts[i], model.transform, null, 0, 150 - 150 * i).gameObject.AddComponent<DragAndDrop>();
            model.buttonNext = Next(common, common.Utility, "changeScene", accessories).gameObject;
        }

        static void Accesorii()
        {
            Common common = GameScene();
            Script<AtelierAccesoriiScript>("AtelierAccesorii", common.Canvas);
            // The product at canvas x 100 holds a Shape carrying the same three part pictures.
            var product = Obj("ModelAccesories", common.Canvas, 100, 0).AddComponent<ModelAccesories>();
            var shape = Picture("Shape", product.transform);
            for (int i = 0; i < Parts.Length; i++)
                Picture("part-" + Parts[i], shape.transform, null, 0, 150 - 150 * i);
            var elements = Obj("Elemente", common.Canvas);
            product.accessories = elements;
            for (int i = 1; i <= 3; i++)
            {
                // Draggable accessories down the left at x -400 with sprites accessory-1 to
                // accessory-3, each given the Shape and the Elemente container.
                var item = Picture("Accesoriu " + i, common.Canvas, "accessory-" + i, -400, 150 - 150 * (i - 1)).gameObject.AddComponent<DragAndDropAccesoriu>();
                item.shape = shape.gameObject;
                item.elements = elements;
            }
            // Inainte calls AlegePretulCorect with no arguments.
            Next(common, common.Utility, "AlegePretulCorect");
        }

        static void StabilirePret()
        {
            Common common = GameScene();
            // The pricing script goes on the canvas itself.
            var pricing = common.Canvas.gameObject.AddComponent<StabilirePretScript>();
            pricing.MessageWindow = Prefabs.MessageWindow;
            Picture("Shape", common.Canvas, null, -250, 0);
            string[] costs = { "Materiale Cost", "Accesorii Cost", "Creatie Cost", "Salarii Cost", "Altele Cost" };
            for (int i = 0; i < costs.Length; i++)
                Label(costs[i], common.Canvas, "", 100, 200 - 40 * i);
            var prices = new Dictionary<string, GameObject>();
            foreach (string currency in new[] { "RON", "EUR" })
            {
                // The RON and EUR panels share the position (200, -100) and both start active.
                prices[currency] = Obj("Pret" + currency, common.Canvas, 200, -100);
                for (int i = 1; i <= 2; i++)
                {
                    // Price buttons get no call; each holds a label named like the button without
                    // " Button".
                    var button = Button("Pret " + currency + " " + i + " Button", prices[currency].transform, null, null);
                    button.transform.localPosition = new Vector3(-100 + 200 * (i - 1), 0, 0);
                    Label("Pret " + currency + " " + i, button.transform);
                }
            }
            var sellRON = Button("SellRON", common.Canvas, pricing, "SelectRON");
            // SellRON calls SelectRON, then shows the RON panel and hides the EUR one; SellEUR
            // does the reverse.
            sellRON.onClick.AddPersistentCall(common.Utility, "objectActivate", prices["RON"]);
            sellRON.onClick.AddPersistentCall(common.Utility, "objectDeactivate", prices["EUR"]);
            var sellEUR = Button("SellEUR", common.Canvas, pricing, "SelectEUR");
            sellEUR.onClick.AddPersistentCall(common.Utility, "objectActivate", prices["EUR"]);
            sellEUR.onClick.AddPersistentCall(common.Utility, "objectDeactivate", prices["RON"]);
            sellRON.transform.localPosition = new Vector3(100, -200, 0);
            sellEUR.transform.localPosition = new Vector3(300, -200, 0);
            // Inainte calls SendToShop on the pricing script.
            Button("Buton Inainte", common.Canvas, pricing, "SendToShop").transform.localPosition = new Vector3(400, -300, 0);
        }
    
        static void Grila()
        {
            Common common = GameScene(false);
            Script<ExGrilaScript>("ExGrila", common.Canvas);
            Label("Intrebare", common.Canvas, "", 0, 250);
            var grid = Obj("Grila", common.Canvas);
            // The answers hang under Raspunsuri inside Grila, which carries a VerticalLayoutGroup.
            grid.AddComponent<VerticalLayoutGroup>();
            var answers = Obj("Raspunsuri", grid.transform);
            for (int i = 1; i <= 5; i++)
            {
                // Rows at y = 200 − 70 × i, from 130 for the first to −150 for the fifth, each
                // with a Button holding a Marcaj label and no call.
                var row = Label("Raspuns " + i, answers.transform, "", 0, 200 - 70 * i);
                Label("Marcaj", Button("Button", row.transform, null, null).transform);
            }
            // Inainte calls changeScenePreviousFromRandomTest.
            Next(common, common.Utility, "changeScenePreviousFromRandomTest");
        }

        /// <summary>What the two typed exercises share: the answer field, the keys and the validate button.</summary>
        static InputField Answer(Common common, Object exercise)
        {
            // The answer field is an Image with an InputField and a Text child.
            var input = Picture("InputField", common.Canvas, null, 0, 100).gameObject.AddComponent<InputField>();
            Label("Text", input.transform);
            // The keys go straight on the canvas and call PressButton on the exercise script.
            Keys(common.Canvas, exercise);
            var validate = Button("Valideaza", common.Canvas, exercise, "ValidateResponse");
            validate.GetComponent<Image>().sprite = Sprite("Btn Valideaza");
            validate.transform.localPosition = new Vector3(0, -250, 0);
            Next(common, common.Utility, "changeScenePreviousFromRandomTest");
            return input;
        }

        static void Ecuatie()
        {
            Common common = GameScene(false);
            var exercise = Script<ExercitiuEcuatie>("ExercitiuEcuatie", common.Canvas);
            // The normal, correct and wrong sprites for the validate button.
            exercise.validateButtonPlay = Sprite("Btn Valideaza");
            exercise.validateButtonCorrect = Sprite("Btn Valideaza Corect");
            exercise.validateButtonWrong = Sprite("Btn Valideaza Gresit");
            Label("Exercitiu", common.Canvas, "", 0, 200);
            Answer(common, exercise);
        }

        static void Bani()
        {
            Common common = GameScene(false);
            var exercise = Script<ExercitiuEcuatieBani>("ExercitiuEcuatieBani", common.Canvas);
            exercise.validateButtonPlay = Sprite("Btn Valideaza");
            exercise.validateButtonCorrect = Sprite("Btn Valideaza Corect");
            exercise.validateButtonWrong = Sprite("Btn Valideaza Gresit");
            // The money group at (-250, 150): banknotes at (±100, ±60), coins across the middle
            // row and one more at (0, -100).
            var money = Obj("Bani", common.Canvas, -250, 150);
            exercise.bancnota1 = Picture("bancnota1", money.transform, null, -100, 60).gameObject;
            exercise.bancnota2 = Picture("bancnota2", money.transform, null, 100, 60).gameObject;
            exercise.bancnota3 = Picture("bancnota3", money.transform, null, -100, -60).gameObject;
            exercise.bancnota4 = Picture("bancnota4", money.transform, null, 100, -60).gameObject;
            exercise.moneda1 = Picture("moneda1", money.transform, null, -100, 0).gameObject;
            exercise.moneda2 = Picture("moneda2", money.transform, null, 0, 0).gameObject;
            exercise.moneda3 = Picture("moneda3", money.transform, null, 100, 0).gameObject;
            exercise.moneda4 = Picture("moneda4", money.transform, null, 0, -100).gameObject;
            // Each change in the answer field also calls ResponseValueChanged, which Ecuatie does
            // not wire.
            Answer(common, exercise).onValueChanged.AddPersistentCall(exercise, "ResponseValueChanged");
        }
    
        static void GameEnded()
        {
            // No HUD, only the shared parts.
            Common common = Common();
            var end = Script<GameEndedScript>("GameEnded", common.Canvas);
            // Results stacked from y 200 down to -50 in steps of 50, with the Cont EUR label left
            // of the EUR amount.
            end.ContRONSuma = Value("ContRONSuma", end.transform, 200);
            end.ContEUR = Label("ContEUR", end.transform, "Cont EUR", -150, 150).gameObject;
            end.ContEURSuma = Value("ContEURSuma", end.transform, 150);
            end.DepozitSuma = Value("DepozitSuma", end.transform, 100);
            end.ProduseSuma = Value("ProduseSuma", end.transform, 50);
            end.ExercitiiCorecteSuma = Value("ExercitiiCorecteSuma", end.transform, 0);
            end.ExercitiiGresiteSuma = Value("ExercitiiGresiteSuma", end.transform, -50);
            // JocNou calls StartNewGame and Continua calls ContinueGame on the end script.
            Button("JocNou", end.transform, end, "StartNewGame").transform.localPosition = new Vector3(-150, -250, 0);
            Button("Continua", end.transform, end, "ContinueGame").transform.localPosition = new Vector3(150, -250, 0);
        }
    }
}

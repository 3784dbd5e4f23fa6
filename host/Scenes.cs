// The host's part of Unity's build settings and scene files: the build list, in order, and what
// each scene holds.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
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
            foreach (string path in new[] { "Alege Personajul", "Alege Nivelul", "Harta", "Banca", "Banca Deschidere Cont",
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
            yield return ("Scenes/Manual", () => { });
        }

        static void CommonOnly()
        {
            Common();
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
    }
}

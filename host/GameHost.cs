// The host's part of Unity's player: starts the game at build index 0 and turns typed commands
// into taps, drags, pointer moves and game time, running frames until nothing is pending.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Wraps one engine session: the constructor registers every scene and loads the first, and
    /// each Execute call runs one command and then settles the engine before returning.
    /// </summary>
    public sealed class GameHost
    {
        /// <summary>
        /// Also installed as Engine.Log, so command errors and engine log lines go to one stream;
        /// Main passes Console.WriteLine.
        /// </summary>
        readonly Action<string> output;

        /// <summary>A fresh engine on <paramref name="dataFolder"/>, showing the Intro.</summary>
        public GameHost(string dataFolder, Action<string> output)
        {
            this.output = output;
            // The reset comes before the log, scenes and prefabs are set, so all of them land on
            // an engine holding nothing from an earlier host.
            Engine.Reset();
            Engine.Log = output;
            Directory.CreateDirectory(dataFolder);
            // The full path is resolved now, against the current working directory, so a later
            // change of that directory does not move the saved data.
            Application.persistentDataPath = Path.GetFullPath(dataFolder);
            // The current thread and threads created later both use the invariant culture, so
            // numbers format and parse with "." on any machine.
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            // Each builder is wrapped so that Kit.FinishScene runs after the scene's own objects
            // exist; scenes are added in BuildList order, which is how LoadScene(0) reaches the
            // Intro.
            foreach (var (path, build) in Scenes.BuildList())
                Engine.AddScene(path, () => { build(); Kit.FinishScene(); });
            // Prefabs must exist before any scene is built, because Kit.Common and several
            // builders read Kit.Prefabs.
            Kit.MakePrefabs();
            SceneManager.LoadScene(0);
            Settle();
        }

        public bool Quit
        {
            get { return Engine.QuitRequested; }
        }

        /// <summary>Runs one command line; unknown or failing commands print why.</summary>
        public void Execute(string line)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Empty entries are dropped, so extra spaces never give empty words; blank lines and
            // lines whose first word starts with "#" return at once, without settling.
            if (words.Length == 0 || words[0].StartsWith("#"))
                return;
            // Everything after the command, rejoined with single spaces, so "scene Banca Extras
            // Cont" names the scene "Banca Extras Cont".
            string rest = string.Join(" ", words.Skip(1));
            try
            {
                switch (words[0])
                {
                    case "click": Click(rest); break;
                    // The last two words are x and then y, and the words between the command and
                    // them form the name: "drag Card 300 120" drags Card to the screen point (300,
                    // 120).
                    case "drag": Drag(Name(words, 2), Number(words, 2), Number(words, 1)); break;
                    case "mouse": Input.mousePosition = new Vector3(Number(words, 2), Number(words, 1), 0); Engine.Frame(0); break;
                    // The last word is the value and the words before it form the name: "slider
                    // PerioadaSlider 6" sets that slider to 6.
                    case "slider": Find(Name(words, 1)).GetComponent<Slider>().value = Number(words, 1); break;
                    case "wait": Wait(Number(words, 1)); break;
                    case "scene": SceneManager.LoadScene(rest); break;
                    case "show": Show(); break;
                    case "data": PrintData(); break;
                    case "quit": Application.Quit(); break;
                    default: output("unknown command: " + words[0] + " (click, drag, mouse, slider, wait, scene, show, data, quit)"); break;
                }
            }
            catch (HostError e)
            {
                output(e.Message);
            }
            catch (Exception e)
            {
                Engine.LogException(e);
            }
            // Also runs after a failure, so work queued before the exception still finishes before
            // the next command.
            Settle();
        }

        sealed class HostError : Exception
        {
            public HostError(string message) : base(message)
            {
            }
        }

        /// <summary>
        /// Needs the command, at least one name word and the given count of trailing numbers:
        /// ["drag","Card","300","120"] with numbers 2 takes 4 − 1 − 2 = 1 word, "Card", while "drag
        /// Card" gets "usage: drag NAME N N".
        /// </summary>
        static string Name(string[] words, int numbers)
        {
            if (words.Length < 2 + numbers)
                throw new HostError("usage: " + words[0] + " NAME" + string.Concat(Enumerable.Repeat(" N", numbers)));
            return string.Join(" ", words.Skip(1).Take(words.Length - 1 - numbers));
        }

        /// <summary>
        /// fromEnd 1 is the last word; the word must parse as an invariant float, so "0.5" is
        /// accepted and "0,5" gets the usage message.
        /// </summary>
        static float Number(string[] words, int fromEnd)
        {
            if (words.Length < 1 + fromEnd || !float.TryParse(words[words.Length - fromEnd], NumberStyles.Float, CultureInfo.InvariantCulture, out float n))
                throw new HostError("usage: " + words[0] + " ... N (a number)");
            return n;
        }

        /// <summary>Frames at the same game time until nothing is pending.</summary>
        void Settle()
        {
            // At most 1000 zero-time frames, so work that keeps rescheduling itself at the current
            // time cannot hold the host; the loop also stops once a quit is requested.
            for (int i = 0; i < 1000 && Engine.Pending && !Engine.QuitRequested; i++)
                Engine.Frame(0);
        }

        /// <summary>
        /// Stops at each due time inside the interval so timed work runs at its own time and
        /// settles: from Time 2, "wait 3" with work due at 3.5 runs a 1.5-second frame and settles,
        /// then, with nothing else due by 5, one last frame covers the rest up to 5.
        /// </summary>
        void Wait(float seconds)
        {
            float end = Engine.Time + seconds;
            for (float? next = Engine.NextDue; next != null && next <= end; next = Engine.NextDue)
            {
                // Math.Max keeps the step at zero when a due time already lies behind the current
                // time.
                Engine.Frame(Math.Max(0, next.Value - Engine.Time));
                Settle();
            }
            Engine.Frame(Math.Max(0, end - Engine.Time));
        }

        /// <summary>The active object of that name (or path A/B/C of names), the topmost when several match.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            // "Interfata/Manual" matches any Manual whose parent is named Interfata, since the
            // path need not start at a root; objects under an inactive parent are skipped, and the
            // last match in AllObjects order wins.
            GameObject found = Engine.AllObjects().LastOrDefault(g => g.activeInHierarchy && Matches(g, parts));
            if (found == null)
                throw new HostError("no active object " + path);
            return found;
        }

        static bool Matches(GameObject go, string[] parts)
        {
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != parts[i])
                    return false;
            return true;
        }

        void Click(string name)
        {
            // The checks run in this order and the first failure is reported, so a button that is
            // covered and also not interactable is reported as covered.
            GameObject go = Find(name);
            Button button = go.GetComponent<Button>();
            if (button == null || !button.enabled)
                throw new HostError(name + " is not a button");
            if (!go.GetComponentsInChildren<Graphic>().Any(g => g.enabled && g.raycastTarget))
                throw new HostError(name + " is hidden");
            GameObject cover = Cover(go);
            if (cover != null)
                throw new HostError(name + " is covered by " + cover.name);
            if (!button.interactable)
                throw new HostError(name + " is not interactable");
            EventSystem.current?.SetSelectedGameObject(go);
            button.onClick.Invoke();
        }

        /// <summary>A full-screen image drawn over the object, which takes its clicks and drags.</summary>
        static GameObject Cover(GameObject go)
        {
            List<GameObject> order = Engine.AllObjects().ToList();
            int at = order.IndexOf(go);
            // Only objects after go in AllObjects order count, and neither its ancestors nor its
            // descendants; a match needs an active, enabled raycast-target Image anchored
            // (0,0)-(1,1), like the SoundMask from Kit.FinishScene once something activates it.
            return order.Skip(at + 1).FirstOrDefault(g => g.activeInHierarchy && !Engine.Subtree(g).Contains(go) && !Engine.Subtree(go).Contains(g)
                && g.GetComponent<Image>() is Image image && image.enabled && image.raycastTarget
                && ((RectTransform)g.transform).anchorMin.Equals(new Vector2(0, 0)) && ((RectTransform)g.transform).anchorMax.Equals(new Vector2(1, 1)));
        }

        void Drag(string name, float x, float y)
        {
            GameObject go = Find(name);
            GameObject cover = Cover(go);
            if (cover != null)
                throw new HostError(name + " is covered by " + cover.name);
            Vector3 from = Camera.main.WorldToScreenPoint(go.transform.position);
            var data = new PointerEventData(EventSystem.current);
            const int steps = 5;
            // Pass 0 begins the drag at the start, passes 1 to 5 drag to fifths of the way, and
            // pass 6 ends it at the target with f capped at 1: from x 250 to 300 the pointer goes
            // 250, 260, 270, 280, 290, 300, 300.
            for (int i = 0; i <= steps + 1; i++)
            {
                float f = Math.Min(i, steps) / (float)steps;
                Input.mousePosition = new Vector3(from.x + (x - from.x) * f, from.y + (y - from.y) * f, 0);
                data.position = Input.mousePosition;
                // Only handlers on the dragged object itself receive events, all sharing one
                // PointerEventData whose position is updated each pass.
                foreach (Component c in go.GetComponents<Component>())
                {
                    if (i == 0 && c is IBeginDragHandler begin) begin.OnBeginDrag(data);
                    else if (i > 0 && i <= steps && c is IDragHandler drag) drag.OnDrag(data);
                    else if (i > steps && c is IEndDragHandler end) end.OnEndDrag(data);
                }
                Engine.Frame(0);
            }
        }

        void Show()
        {
            foreach (var (path, roots) in Engine.SceneRoots())
            {
                output("[" + path + (path == SceneManager.GetActiveScene().path ? ", active" : "") + "]");
                foreach (GameObject root in roots)
                    ShowTree(root, 1);
            }
        }

        void ShowTree(GameObject go, int depth)
        {
            var parts = new List<string> { new string(' ', depth * 2) + go.name };
            if (!go.activeSelf)
                parts.Add("[inactive]");
            foreach (Component c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case Text t: parts.Add("text \"" + t.text.Replace("\r", "").Replace("\n", "\\n") + "\"" + Colour(t)); break;
                    // Shows the override sprite's name or "-", and the fill amount only when it is
                    // not 1.
                    case Image i: parts.Add("image " + (i.overrideSprite ? i.overrideSprite.name : "-") + Colour(i) + (i.fillAmount != 1 ? " fill " + F(i.fillAmount) : "")); break;
                    case InputField f: parts.Add("input \"" + f.text + "\"" + (f.readOnly ? " read-only" : "")); break;
                    case Slider s: parts.Add("slider " + F(s.value)); break;
                }
                if (c is Graphic g && !g.enabled)
                    parts.Add("(disabled)");
                if (c is Selectable sel && !sel.interactable)
                    parts.Add("[not interactable]");
            }
            if (go.transform.parent != null)
            {
                Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
                parts.Add("@" + F(p.x) + "," + F(p.y));
            }
            output(string.Join(" ", parts));
            foreach (Transform child in go.transform)
                ShowTree(child.gameObject, depth + 1);
        }

        static string Colour(Graphic g)
        {
            // Exact white prints nothing; the SoundMask's (1, 1, 1, 0.5) prints " colour
            // 1,1,1,0.5".
            return g.color == Color.white ? "" : " colour " + F(g.color.r) + "," + F(g.color.g) + "," + F(g.color.b) + "," + F(g.color.a);
        }

        static string F(float f)
        {
            // At most two decimals, with trailing zeros dropped: 3 prints "3" and 0.5 prints
            // "0.5".
            return f.ToString("0.##", CultureInfo.InvariantCulture);
        }

        void PrintData()
        {
            GameData d = GameControl.instance.data;
            output(string.Format(CultureInfo.InvariantCulture, "money {0} lei, {1} EUR; stars {2}; months {3}; character {4}; level {5}; new {6}; completed {7}",
                d.Bani, d.BaniEUR, d.Stele, d.Luni, d.Personaj, d.Nivel, d.isNew, d.GameCompleted));
            output(string.Format("stock {0} + {1}, accessories {2}; rent paid {3}; machine {4}; tool set {5}; exercises {6} right, {7} wrong",
                d.TotalConsumabil[0], d.TotalConsumabil[1], d.TotalAccesorii, d.isRentPaid, d.isSewingMachineBought, d.isToolSetBought, d.ExercitiiCorecte, d.ExercitiiGresite));
            if (d.Credit != null)
                output(string.Format(CultureInfo.InvariantCulture, "credit {0} at {1} for {2} months", d.Credit.amount, d.Credit.interest, d.Credit.months));
            foreach (Account a in d.accounts ?? new List<Account>())
            {
                output(string.Format(CultureInfo.InvariantCulture, "account {0} {1} {2}: amount {3}, interest {4}, months {5}/{6}, open {7}-{8}",
                    a.type, a.currency, a.iban, a.amount, a.interest, a.currentMonth, a.noMonths, a.openMonth, a.closeMonth));
                // Stored records come first, then the current one, which is tagged; null entries
                // are skipped and a null list prints nothing.
                foreach (Record r in (a.records ?? new List<Record>()).Append(a.currentRecord).Where(r => r != null))
                    output("  " + Describe(r) + (r == a.currentRecord ? " (current)" : ""));
            }
            if (d.CurrentThing != null)
                output("product " + d.CurrentThing);
            foreach (Thing t in d.ProductsSold)
                output("sold " + t);
        }

        static string Describe(Record r)
        {
            // Lists every public field of Record by reflection as name and value, converted with
            // the invariant culture.
            return string.Join(", ", typeof(Record).GetFields().Select(f => f.Name + " " + Convert.ToString(f.GetValue(r), CultureInfo.InvariantCulture)));
        }

        public static int Main(string[] args)
        {
            string data = "data";
            // The last "--data FOLDER" pair wins, and a trailing "--data" with no folder is
            // ignored; otherwise "data" under the working directory is used.
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--data")
                    data = args[i + 1];
            var host = new GameHost(data, Console.WriteLine);
            string line;
            while (!host.Quit && (line = Console.ReadLine()) != null)
            {
                // With piped input each non-blank command is echoed after "> ", so the transcript
                // shows commands among their output.
                if (Console.IsInputRedirected && line.Trim().Length > 0)
                    Console.WriteLine("> " + line.Trim());
                host.Execute(line);
            }
            return 0;
        }
    }
}

// The host's part of Unity's scene files: helpers that build a scene's objects, the parts every
// scene holds (Canvas, EventSystem, GameControl, UtilityScripts) and the prefabs.
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>What a scene's own objects hang under and refer to.</summary>
    public sealed class Common
    {
        /// <summary>
        /// The scene's Canvas, parent of the scene's own objects and of the sound icon and mask.
        /// </summary>
        public Transform Canvas;
        /// <summary>
        /// The target of most buttons' persistent calls in the scene builders.
        /// </summary>
        public UtilityScripts Utility;
    }

    /// <summary>
    /// Built once per engine by MakePrefabs; scenes hand these objects to their scripts.
    /// </summary>
    public sealed class PrefabSet
    {
        public GameObject MessageWindow, BuySellWindow;
        public Material BoyMaterial, GirlMaterial;
    }

    public static class Kit
    {
        /// <summary>
        /// GameHost sets this before loading any scene, and Common reads it, so it must not be null
        /// while a scene is being built.
        /// </summary>
        public static PrefabSet Prefabs { get; private set; }

        /// <summary>Builds the prefabs of a fresh engine; they are in no scene until instantiated.</summary>
        public static void MakePrefabs()
        {
            Prefabs = Engine.MakePrefab(() => new PrefabSet
            {
                MessageWindow = MessageWindow(),
                BuySellWindow = BuySellWindow(),
                BoyMaterial = new Material { name = "Boy Material" },
                GirlMaterial = new Material { name = "Girl Material" },
            });
        }

        public static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, bool active = true)
        {
            // Parenting with worldPositionStays false and setting the position afterwards makes x
            // and y local to the parent; active false builds the object deactivated.
            var go = new GameObject(name);
            if (parent != null)
                go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            go.SetActive(active);
            return go;
        }

        public static Text Label(string name, Transform parent, string text = "", float x = 0, float y = 0)
        {
            Text label = Obj(name, parent, x, y).AddComponent<Text>();
            label.text = text;
            return label;
        }

        /// <summary>An Image showing the placeholder sprite of that name, if one is given.</summary>
        public static Image Picture(string name, Transform parent, string sprite = null, float x = 0, float y = 0)
        {
            Image image = Obj(name, parent, x, y).AddComponent<Image>();
            if (sprite != null)
                image.sprite = Sprite(sprite);
            return image;
        }

        public static Sprite Sprite(string name)
        {
            ResourceItem item = ResourceDB.GetAsset(name, typeof(Sprite));
            // An unknown name gives a null sprite instead of an error.
            return item == null ? null : Resources.Load<Sprite>(item.ResourcesPath);
        }

        /// <summary>A button whose OnClick calls <paramref name="method"/> on <paramref name="target"/>.</summary>
        public static Button Button(string name, Transform parent, Object target, string method, params object[] args)
        {
            // Every button gets an Image from Picture as its graphic; with a null target no call
            // is attached, as the price and answer buttons use.
            Image image = Picture(name, parent);
            Button button = image.gameObject.AddComponent<Button>();
            if (target != null)
                button.onClick.AddPersistentCall(target, method, args);
            return button;
        }

        public static T Script<T>(string name, Transform parent = null) where T : Component
        {
            return Obj(name, parent).AddComponent<T>();
        }

        /// <summary>
        /// The Common of the scene being built: set by Common and cleared by FinishScene, so a
        /// scene that never calls Common, such as Manual, gets no icon or mask.
        /// </summary>
        static Common building;

        /// <summary>A screen-sized Canvas, scaled so that the scripts' world distances fit.</summary>
        public static Transform Canvas(string name)
        {
            var canvas = Obj(name, null);
            canvas.AddComponent<Canvas>();
            // Scaled by Engine.CanvasScale and sized to the screen, so children's local positions
            // are in canvas units.
            canvas.transform.localScale = new Vector3(Engine.CanvasScale, Engine.CanvasScale, 1);
            ((RectTransform)canvas.transform).sizeDelta = new Vector2(Engine.ScreenWidth, Engine.ScreenHeight);
            return canvas.transform;
        }

        /// <summary>The parts every scene holds; the scene's own objects come after them.</summary>
        public static Common Common()
        {
            // The shared parts are made first, so the scene's own objects follow them in creation
            // order; each build gives its GameControl a new GameData.
            Transform canvas = Canvas("Canvas");
            Script<EventSystem>("EventSystem");
            var control = Script<GameControl>("GameControl");
            control.gameObject.AddComponent<AudioSource>();
            control.data = new GameData();
            var utility = Script<UtilityScripts>("UtilityScripts");
            utility.MessageWindow = Prefabs.MessageWindow;
            utility.BoyMaterial = Prefabs.BoyMaterial;
            utility.GirlMaterial = Prefabs.GirlMaterial;
            return building = new Common { Canvas = canvas, Utility = utility };
        }

        /// <summary>Ends a scene with the narration icon and the sound mask, drawn over the scene's own objects.</summary>
        public static void FinishScene()
        {
            if (building == null)
                return;
            // Made after all the scene's own objects, at canvas point (470, 340) with the "Help
            // btn" sprite.
            Image icon = Picture("SoundIcon", building.Canvas, "Help btn", 470, 340);
            icon.gameObject.AddComponent<Animator>();
            icon.gameObject.AddComponent<Button>();
            Image mask = Picture("SoundMask", building.Canvas);
            mask.color = new Color(1, 1, 1, 0.5f);
            var rect = (RectTransform)mask.transform;
            // Anchors (0,0)-(1,1) are what GameHost.Cover looks for, so once active the mask
            // blocks clicks and drags on every object made before it.
            rect.anchorMin = new Vector2(0, 0);
            rect.anchorMax = new Vector2(1, 1);
            // Starts inactive, so nothing is covered until a script turns it on.
            mask.gameObject.SetActive(false);
            building = null;
        }

        /// <summary>A window prefab: its script, and an Animator whose Hide clip ends in WindowHidden.</summary>
        static T Window<T>(string name) where T : Component
        {
            var window = Obj(name, null);
            window.AddComponent<Image>();
            // The WindowHidden event at the end of the Hide clip lets the window's script hear
            // when hiding ends.
            window.AddComponent<Animator>().AddAnimationEvent("Hide", "WindowHidden");
            return window.AddComponent<T>();
        }

        static GameObject MessageWindow()
        {
            // Each button calls the script method matching its name, so Button OK calls ButtonOK.
            var script = Window<MessageWindowScript>("MessageWindow");
            var window = script.gameObject;
            Label("Message", window.transform, "", 0, 60);
            Button("Button OK", window.transform, script, "ButtonOK").transform.localPosition = new Vector3(-120, -100, 0);
            Button("Button Cancel", window.transform, script, "ButtonCancel").transform.localPosition = new Vector3(120, -100, 0);
            Button("Button Continue", window.transform, script, "ButtonContinue").transform.localPosition = new Vector3(0, -100, 0);
            return window;
        }

        static GameObject BuySellWindow()
        {
            var script = Window<BuySellWindowScript>("BuySellWindow");
            var window = script.gameObject;
            Label("Message", window.transform, "", 0, 150);
            Picture("Product", window.transform, null, 0, 60);
            Label("Quantity", window.transform, "0", 0, -20);
            Label("Price", window.transform, "", 0, -60);
            // Up and Down sit either side of Quantity, at x 80 and -80 on its row.
            Button("Button Up", window.transform, script, "ButtonUp").transform.localPosition = new Vector3(80, -20, 0);
            Button("Button Down", window.transform, script, "ButtonDown").transform.localPosition = new Vector3(-80, -20, 0);
            Button("Button OK", window.transform, script, "ButtonOK").transform.localPosition = new Vector3(-120, -140, 0);
            Button("Button Cancel", window.transform, script, "ButtonCancel").transform.localPosition = new Vector3(120, -140, 0);
            return window;
        }
    }
}

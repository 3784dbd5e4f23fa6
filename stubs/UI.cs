// Stand-in for UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems: the state the
// scripts read and write; layout draws nothing, and the host turns typed commands into clicks
// and drags.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        /// <summary>A call set in a scene file: a target object, a method name and fixed arguments.</summary>
        protected readonly List<(Object target, string method, object[] args)> persistent = new List<(Object, string, object[])>();

        /// <summary>Wires a call the way a scene's OnClick list does (used by the host's scenes).</summary>
        public void AddPersistentCall(Object target, string method, params object[] args)
        {
            persistent.Add((target, method, args));
        }

        protected void InvokePersistent()
        {
            foreach (var call in persistent.ToList())
                if (call.target)
                    Engine.Send(call.target, call.method, call.args);
        }

        internal UnityEventBase CopyWith(Func<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var call in persistent)
                copy.persistent.Add((map(call.target), call.method, call.args.Select(a => a is Object o ? map(o) : a).ToArray()));
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction listener in listeners.ToList())
                listener();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            foreach (UnityAction<T0> listener in listeners.ToList())
                listener(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem currentValue;

        public static EventSystem current
        {
            get { return currentValue ? currentValue : null; }
            set { currentValue = value; }
        }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            // Only the field is set here, unlike Unity, which also sends deselect and select
            // events to the old and new objects.
            currentSelectedGameObject = selected;
        }

        void OnEnable()
        {
            current = this;
        }
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        /// <summary>
        /// The event system passed in is not kept here, unlike Unity's PointerEventData, which
        /// stores it.
        /// </summary>
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        static Material defaultMaterial;
        Material materialValue;

        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;

        public Material material
        {
            get
            {
                if (materialValue)
                    return materialValue;
                if (!defaultMaterial)
                    defaultMaterial = new Material { name = "Default UI Material" };
                return defaultMaterial;
            }
            set { materialValue = value; }
        }
    }

    public class Image : Graphic
    {
        Sprite overrideSpriteValue;

        public Sprite sprite { get; set; }
        /// <summary>
        /// Any value is stored as given here, unlike Unity, which clamps fillAmount to the range 0
        /// to 1.
        /// </summary>
        public float fillAmount { get; set; } = 1;

        public Sprite overrideSprite
        {
            get { return overrideSpriteValue ? overrideSpriteValue : sprite; }
            set { overrideSpriteValue = value; }
        }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        string textValue = string.Empty;

        public bool readOnly { get; set; }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        public string text
        {
            get { return textValue; }
            set
            {
                value = value ?? string.Empty;
                if (value == textValue)
                    return;
                textValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        float valueValue;

        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public bool wholeNumbers { get; set; }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float value
        {
            get { return valueValue; }
            set
            {
                float v = Math.Max(minValue, Math.Min(maxValue, value));
                if (wholeNumbers)
                    v = (float)Math.Round(v);
                if (v == valueValue)
                    return;
                valueValue = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
    }

    public class Shadow : UIBehaviour
    {
        public Color effectColor { get; set; } = new Color(0, 0, 0, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1, -1);
    }

    public class Outline : Shadow
    {
    }

    /// <summary>Arranges children in a column; nothing is drawn here, so there is nothing to arrange.</summary>
    public class VerticalLayoutGroup : UIBehaviour
    {
        public void SetLayoutVertical()
        {
        }
    }
}

// Stand-in for Unity's runtime services the scripts call: Debug, Application, Time, Input, the
// main Camera, Canvas, sound (no sound card: each play prints a line), the Animator (animation
// events come from data the host gives), particles, physics raycasts (UI scenes have no
// colliders), JsonUtility and Analytics (a service: events are printed).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log(Convert.ToString(message, CultureInfo.InvariantCulture));
        }

        public static void LogWarning(object message)
        {
            Engine.Log("warning: " + message);
        }

        public static void LogError(object message)
        {
            Engine.Log("error: " + message);
        }
    }

    public static class Application
    {
        /// <summary>The host's data folder.</summary>
        public static string persistentDataPath { get; set; } = ".";

        public static void Quit()
        {
            Engine.Quit();
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        /// <summary>The pointer in screen pixels, set by the host.</summary>
        public static Vector3 mousePosition { get; set; }
    }

    /// <summary>An orthographic camera centred on the world origin; one canvas pixel is CanvasScale units.</summary>
    public sealed class Camera : Behaviour
    {
        static Camera mainCamera;

        public static Camera main
        {
            get
            {
                if (!mainCamera)
                    mainCamera = Engine.MakePrefab(() => new GameObject("Main Camera").AddComponent<Camera>());
                return mainCamera;
            }
        }

        public int pixelWidth
        {
            get { return (int)Engine.ScreenWidth; }
        }

        public int pixelHeight
        {
            get { return (int)Engine.ScreenHeight; }
        }

        public float nearClipPlane
        {
            get { return 0.3f; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - pixelWidth / 2f) * Engine.CanvasScale, (position.y - pixelHeight / 2f) * Engine.CanvasScale, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x / Engine.CanvasScale + pixelWidth / 2f, position.y / Engine.CanvasScale + pixelHeight / 2f, position.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        /// <summary>Layout draws nothing here, so there is nothing to bring up to date.</summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }

        public void Play()
        {
            Engine.Log(string.Format(CultureInfo.InvariantCulture, "sound: {0} (volume {1}{2})", clip ? clip.name : "none", volume, loop ? ", loop" : ""));
        }

        /// <summary>No sound card: nothing is playing, so there is nothing to stop.</summary>
        public void Stop()
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Engine.Log("sound: " + (clip ? clip.name : "none") + " (at point)");
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public sealed class Animator : Behaviour
    {
        Dictionary<string, string> events = new Dictionary<string, string>();
        [NonSerialized]
        Dictionary<string, bool> bools;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>The host's data for a clip: when the clip started by this trigger or state ends, the method is sent.</summary>
        public void AddAnimationEvent(string triggerOrState, string method)
        {
            events[triggerOrState] = method;
        }

        public void SetTrigger(string name)
        {
            Run(name);
        }

        public void Play(string stateName)
        {
            Run(stateName);
        }

        void Run(string clip)
        {
            if (events.TryGetValue(clip, out string method))
                Engine.SendNextFrame(gameObject, method);
        }

        public void SetBool(string name, bool value)
        {
            (bools ?? (bools = new Dictionary<string, bool>()))[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools != null && bools.TryGetValue(name, out bool value) && value;
        }
    }

    public sealed class ParticleSystem : Component
    {
        public void Play()
        {
            Engine.Log("particles: " + name);
        }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Transform transform { get; set; }
        public float distance { get; set; }
        public Vector2 textureCoord { get; set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
    }

    public static class Physics
    {
        /// <summary>The UI scenes hold no colliders, so a ray hits nothing.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            return new RaycastHit[0];
        }
    }

    public static class Physics2D
    {
        /// <summary>The UI scenes hold no colliders, so a ray hits nothing.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            return new RaycastHit2D[0];
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, AllowTrailingCommas = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    /// <summary>Analytics is a service and is not rebuilt: each event is printed.</summary>
    public static class AnalyticsEvent
    {
        public static AnalyticsResult Custom(string customEventName, IDictionary<string, object> eventData = null)
        {
            Engine.Log("analytics: " + customEventName + Describe(eventData));
            return AnalyticsResult.Ok;
        }

        public static AnalyticsResult ScreenVisit(string screenName, IDictionary<string, object> eventData = null)
        {
            Engine.Log("analytics: screen_visit " + screenName + Describe(eventData));
            return AnalyticsResult.Ok;
        }

        static string Describe(IDictionary<string, object> data)
        {
            return data == null ? "" : " {" + string.Join(", ", data.Select(p => p.Key + ": " + Convert.ToString(p.Value, CultureInfo.InvariantCulture))) + "}";
        }
    }
}

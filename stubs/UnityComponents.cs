// Stand-in for the Unity engine's components, assets and platform services. Nothing is drawn,
// played or simulated beyond Engine's frame loop: each thing holds what is set on it, and the host
// sets what the device would report (Screen, Camera.main.aspect, Application, Input).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;

        /// <summary>A continuous force over one fixed step, on a body of mass 1.</summary>
        public void AddForce(Vector2 force)
        {
            // Velocity changes the moment the force is added; Unity accumulates forces and applies
            // them with the body's mass in the next physics step.
            velocity = velocity + force * Time.fixedDeltaTime;
        }

        public void AddTorque(float torque)
        {
            // Torque changes angular velocity directly here; Unity divides it by the body's
            // rotational inertia.
            angularVelocity += torque * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A single fixed camera; Unity's Camera.main finds the enabled camera tagged MainCamera
        /// and is null without one.
        /// </summary>
        public static Camera main = new Camera();
        public float aspect;
    }

    public class Animator : Behaviour
    {
        public string trigger;

        public void SetTrigger(string name)
        {
            trigger = name;
        }
    }

    public class Gradient
    {
    }

    public class TrailRenderer : Component
    {
        public Gradient colorGradient;
    }

    public class AudioSource : Behaviour
    {
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>The file under Resources beside the program whose path without extension is path.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            // Any type that is found comes back as a new empty object, so an AudioClip holds no
            // sound; only a TextAsset reads the file.
            T asset = new T();
            asset.name = Path.GetFileName(path);
            if (asset is TextAsset textAsset)
            {
                textAsset.text = File.ReadAllText(files[0]);
            }
            return asset;
        }
    }

    /// <summary>In memory for the running program.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The last text drawn.</summary>
        public static string label;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            label = text;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable fields here; in Unity, Screen.width and Screen.height are read-only and report
        /// the device.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum SystemLanguage
    {
        English,
        Russian
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer,
        OSXPlayer
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static RuntimePlatform platform = RuntimePlatform.Android;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }
    }

    public static class Social
    {
        public static List<Score> reports = new List<Score>();

        /// <summary>No user is signed in, so the callback gets false.</summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            reports.Add(new Score { value = score, leaderboardID = board });
            callback(false);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class Score
    {
        public long value;
        public string leaderboardID;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
        public Font font;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scene names in build order, set by the host.</summary>
        public static string[] scenesInBuild = new string[0];
        /// <summary>Raised once a scene is active: the host builds its objects.</summary>
        public static event Action<Scene> sceneLoaded;
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string name)
        {
            Engine.sceneToLoad = name;
        }

        public static void LoadScene(int buildIndex)
        {
            LoadScene(scenesInBuild[buildIndex]);
        }

        internal static void Activate(string name)
        {
            active = new Scene { name = name, buildIndex = Array.IndexOf(scenesInBuild, name) };
            sceneLoaded?.Invoke(active);
        }
    }
}

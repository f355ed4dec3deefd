// Engine stand-in (not Unity): input, camera and box physics, sound, animation, assets, device info,
// PlayerPrefs kept in a file, scene management and the Android bridge, with only the members the game calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode { A = 97 }
    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, AutoRotation = 5 }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool down, up;
        internal static KeyCode? keyDown, keyUp;
        public static readonly Gyroscope gyro = new Gyroscope();
        /// <summary>
        /// Any button number gives the same flag here, whereas Unity tracks each mouse button on
        /// its own.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => down;
        public static bool GetMouseButtonUp(int button) => up;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static bool GetKeyUp(KeyCode key) => keyUp == key;
        // A press lasts one frame and is released in the next.
        internal static void EndFrame() { (up, down, keyUp, keyDown) = (down, false, keyDown, null); }
    }

    public class Gyroscope
    {
        public bool enabled;
        public Quaternion attitude = Quaternion.identity;
        public Vector3 rotationRate;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit { public Transform transform; }

    // Screen points are world x and y; the camera looks along +z.
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Live<Camera>().FirstOrDefault();
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 <= size.x + other.size.x && Math.Abs(a.y - b.y) * 2 <= size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 <= size.z + other.size.z;
        }
    }

    public class Rigidbody : Component { }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            // The ray's direction is ignored: every ray runs along +z from its origin and hits
            // boxes by x and y, where Unity follows the given direction.
            foreach (var c in Engine.Live<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                Vector3 p = c.transform.position;
                float distance = p.z - ray.origin.z;
                if (distance >= 0 && distance <= maxDistance && Math.Abs(p.x - ray.origin.x) * 2 <= c.size.x && Math.Abs(p.y - ray.origin.y) * 2 <= c.size.y)
                {
                    maxDistance = distance;
                    hitInfo.transform = c.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public static class LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default" };
        public static int NameToLayer(string name)
        {
            // An unknown name is added as a new layer here, while Unity returns -1 for a layer
            // that is not defined.
            if (!layers.Contains(name)) layers.Add(name);
            return layers.IndexOf(name);
        }
        public static int GetMask(params string[] names) => names.Sum(n => 1 << NameToLayer(n));
    }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
        public static string deviceName => Environment.MachineName;
        public static string deviceModel => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
    }

    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class Mesh : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public void SetTextureOffset(string name, Vector2 value) => mainTextureOffset = value;
    }

    public class Renderer : Component { public Material material; }
    public class RectTransform : Component { public Vector3 anchoredPosition3D; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Plays no sound; isPlaying stays true until Stop, whereas in Unity it turns false when
        /// the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    // Records the state asked for.
    public class Animator : Behaviour
    {
        public string state;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public void Play(string stateName) => state = stateName;
        public void Play(int stateNameHash) => state = stateNameHash.ToString();
        public void Rebind() { state = null; bools.Clear(); }
    }

    public class Animation : Behaviour
    {
        public string played;
        public bool Play(string animation) { played = animation; return true; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        internal static readonly Dictionary<string, string> prefs =
            File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        /// <summary>
        /// Every set writes the whole file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        static void Set(string key, string value) { prefs[key] = value; File.WriteAllText(file, JsonSerializer.Serialize(prefs)); }
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static float GetFloat(string key, float defaultValue = 0) =>
            prefs.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Set(key, value);
        public static void DeleteAll() { prefs.Clear(); File.Delete(file); }
    }

    // Android bridge: logs and keeps the calls it gets.
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();
        public AndroidJavaObject(string className, params object[] args) => this.className = className;
        public void Call(string methodName, params object[] args)
        {
            Debug.Log($"{className}.{methodName}({string.Join(", ", args)})");
            calls.Add((methodName, args));
        }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) => this.javaInterface = javaInterface;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}

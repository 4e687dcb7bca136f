// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only the members the game calls, written
// from its callers. No scenes or prefabs exist: objects are blank, and Player is the host's part that plays frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float X, float Y) { x = X; y = Y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector2(Vector3 V) => new Vector2(V.x, V.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float X, float Y, float Z) { x = X; y = Y; z = Z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 LerpUnclamped(Vector3 A, Vector3 B, float T) => new Vector3(A.x + (B.x - A.x) * T, A.y + (B.y - A.y) * T, A.z + (B.z - A.z) * T);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float R, float G, float B, float A) { r = R; g = G; b = B; a = A; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float X, float Y, float Width, float Height) { x = X; y = Y; width = Width; height = Height; }
    }

    public enum KeyCode { Escape }
    public enum LogType { Log, Exception }

    public class Object
    {
        public string name;

        // Only GameObjects are instantiated here: a blank object of the same name and active state.
        public static GameObject Instantiate(GameObject Original)
        {
            // The copy keeps the original's name and gets none of its components or children,
            // unlike Unity, which copies both and adds "(Clone)" to the name; GameObject.Find by
            // the prefab's name therefore finds the copy.
            GameObject _Go = new GameObject(Original.name);
            _Go.SetActive(Original.activeSelf);
            return _Go;
        }

        /// <summary>
        /// Removes the object and everything under it at once, unlike Unity, which destroys at the
        /// end of the frame; passing a component fails the cast here, where Unity would remove just
        /// that component.
        /// </summary>
        public static void Destroy(Object Obj) => GameObject.s_All.RemoveAll(G => G.transform.IsUnder(((GameObject)Obj).transform));
        public static T[] FindObjectsOfType<T>() where T : Object => GameObject.s_All.Where(G => G.activeInHierarchy).SelectMany(G => G.m_Components.Prepend<Object>(G)).OfType<T>().ToArray();
    }

    public class Sprite : Object
    {
        public Rect textureRect;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> s_All = new List<GameObject>();
        internal List<Component> m_Components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string Name)
        {
            name = Name;
            s_All.Add(this);
            // Every object gets a RectTransform here, where Unity gives a new GameObject a plain
            // Transform; the RectTransform cast in GraphicRaycaster relies on this.
            transform = AddComponent<RectTransform>();
        }

        /// <summary>
        /// Only the flag changes, with no OnEnable or OnDisable sent, unlike Unity.
        /// </summary>
        public void SetActive(bool Value) => activeSelf = Value;
        public static GameObject Find(string Name) => s_All.FirstOrDefault(G => G.name == Name && G.activeInHierarchy);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // No prefab data exists: each null public field of an engine type gets a blank one (a child named after
        // the field; arrays get three), then Awake is sent.
        Component AddComponent(Type ComponentType)
        {
            // Awake is sent even when this object is inactive, unlike Unity, which waits until the
            // object is active; Unity also leaves null fields unfilled.
            Component _Component = (Component)Activator.CreateInstance(ComponentType, true);
            _Component.name = name;
            _Component.gameObject = this;
            m_Components.Add(_Component);
            foreach (FieldInfo _Field in ComponentType.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type _Element = _Field.FieldType.IsArray ? _Field.FieldType.GetElementType() : _Field.FieldType;
                if (!typeof(Object).IsAssignableFrom(_Element) || _Field.GetValue(_Component) != null)
                    continue;
                if (!_Field.FieldType.IsArray)
                {
                    _Field.SetValue(_Component, Blank(_Element, _Field.Name));
                    continue;
                }
                Array _Array = Array.CreateInstance(_Element, 3);
                for (int i = 0; i < 3; i++)
                    _Array.SetValue(Blank(_Element, _Field.Name + i), i);
                _Field.SetValue(_Component, _Array);
            }
            (_Component as MonoBehaviour)?.Send("Awake");
            return _Component;
        }

        Object Blank(Type ObjectType, string Name)
        {
            if (ObjectType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ObjectType))
                return (Object)Activator.CreateInstance(ObjectType);
            GameObject _Go = new GameObject(Name);
            _Go.transform.SetParent(transform, false);
            return ObjectType == typeof(GameObject) ? _Go : _Go.GetComponent(ObjectType);
        }

        /// <summary>
        /// This is never null here, unlike Unity, which gives null for a missing component; for
        /// example WindowManager's GetComponent on a blank window object makes a fresh window
        /// component.
        /// </summary>
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        // A blank object holds none of the components its prefab would: a missing one is added blank.
        Component GetComponent(Type ComponentType) => m_Components.FirstOrDefault(ComponentType.IsInstanceOfType) ?? AddComponent(ComponentType);

        public void SendMessage(string MethodName, object Value = null)
        {
            bool _Received = false;
            foreach (MonoBehaviour _Behaviour in m_Components.OfType<MonoBehaviour>().ToArray())
                _Received |= _Behaviour.Send(MethodName, Value);
            // A missing receiver gives only a plain log line here, where Unity's default options
            // log an error.
            if (!_Received)
                Debug.Log("SendMessage " + MethodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public Transform parent { get; set; }

        /// <summary>
        /// The second argument is ignored and position is left as it is, which Unity does only when
        /// that argument is true.
        /// </summary>
        public void SetParent(Transform Parent, bool WorldPositionStays) => parent = Parent;
        internal bool IsUnder(Transform Ancestor) => this == Ancestor || parent != null && parent.IsUnder(Ancestor);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        // Unity's messages, sent by name; an exception is logged and play goes on.
        internal bool Send(string MethodName, params object[] Args)
        {
            MethodInfo _Method = GetType().GetMethod(MethodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (_Method == null)
                return false;
            try
            {
                _Method.Invoke(this, _Method.GetParameters().Length == 0 ? null : Args);
            }
            catch (Exception _E)
            {
                Exception _Inner = _E.InnerException ?? _E;
                Application.Log(_Inner.GetType().Name + ": " + _Inner.Message, _Inner.StackTrace, LogType.Exception);
            }
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        // No sound device: a sound that was played counts as playing until paused.
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip Clip) => isPlaying = Clip != null;
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        // One world unit a screen pixel.
        public Vector3 ScreenToWorldPoint(Vector3 Position) => Position;
    }

    public class AsyncOperation
    {
        /// <summary>
        /// It counts as done after one played frame, whatever it loads, where in Unity the time
        /// depends on the load.
        /// </summary>
        readonly int m_DoneFrame = Player.FrameCount + 1;
        public bool isDone => Player.FrameCount >= m_DoneFrame;
        public float progress => isDone ? 1 : 0;
    }

    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object m_Asset;
        /// <summary>
        /// This is null until then, unlike Unity, where reading asset early waits for the load to
        /// finish.
        /// </summary>
        public Object asset => isDone ? m_Asset : null;
        internal AssetBundleRequest(Object Asset) => m_Asset = Asset;
    }

    // A bundle is a folder, each asset a file named like it: text, a PNG (its own size), a sound, or a prefab
    // (an inactive blank GameObject).
    public class AssetBundle : Object
    {
        string m_Folder;
        /// <summary>
        /// Any path gives a bundle, unlike Unity, which gives null when the file cannot be loaded;
        /// a missing folder only throws later, from Directory.GetFiles in Load.
        /// </summary>
        public static AssetBundle LoadFromFile(string Path) => new AssetBundle { m_Folder = Path };
        public T LoadAsset<T>(string Name) where T : Object => (T)Load(typeof(T), Name);
        public AssetBundleRequest LoadAssetAsync<T>(string Name) where T : Object => new AssetBundleRequest(Load(typeof(T), Name));

        Object Load(Type AssetType, string Name)
        {
            string _File = Directory.GetFiles(m_Folder, Name + ".*").FirstOrDefault();
            if (_File == null)
                return null;
            if (AssetType == typeof(TextAsset))
                return new TextAsset { name = Name, text = File.ReadAllText(_File) };
            if (AssetType == typeof(Sprite))
            {
                byte[] _Png = File.ReadAllBytes(_File);
                return new Sprite { name = Name, textureRect = new Rect(0, 0, ReadInt(_Png, 16), ReadInt(_Png, 20)) };
            }
            if (AssetType == typeof(GameObject))
            {
                GameObject _Prefab = new GameObject(Name);
                _Prefab.SetActive(false);
                return _Prefab;
            }
            // Every other requested type gets an AudioClip, so asking for a type other than these
            // four fails the cast in LoadAsset, where Unity loads any asset type.
            return new AudioClip { name = Name };
        }

        static int ReadInt(byte[] Bytes, int Offset) => Bytes[Offset] << 24 | Bytes[Offset + 1] << 16 | Bytes[Offset + 2] << 8 | Bytes[Offset + 3];
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "PersistentData")).FullName;

        // Ends play, not the process: the host stops when Player.Quitted is set.
        public static void Quit() => Player.Quitted = true;
        internal static void Log(string Condition, string StackTrace, LogType Type) => logMessageReceived?.Invoke(Condition, StackTrace, Type);
    }

    public static class Debug
    {
        public static void Log(object Message) => Application.Log(Message.ToString(), "", LogType.Log);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second, where Unity measures the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
        // The time of the frames played so far.
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Input
    {
        internal static bool s_MouseDown;
        internal static KeyCode? s_Key, s_LastKey;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int Button) => Button == 0 && s_MouseDown;
        // True on the first frame that the key is held.
        public static bool GetKeyDown(KeyCode Key) => s_Key == Key && s_LastKey != Key;
    }

    // A 2:1 phone held sideways.
    public static class Screen
    {
        public static int width => 2160;
        public static int height => 1080;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string Json) => JsonSerializer.Deserialize<T>(Json, new JsonSerializerOptions { IncludeFields = true });
    }

    // No Java here. UnityPlayer.currentActivity's raw object is a native block whose first word points to
    // UnitySendMessage(gameObject, method, message); the SDK stand-in writes its last call into the second.
    public class AndroidJavaObject : IDisposable
    {
        delegate void SendMessageCall(string GameObjectName, string MethodName, string Message);
        static readonly SendMessageCall s_UnitySendMessage = (GameObjectName, MethodName, Message) => GameObject.Find(GameObjectName)?.SendMessage(MethodName, Message);
        static IntPtr s_Activity;
        /// <summary>
        /// The field name is ignored and a new object is returned, where Unity reads the Java
        /// static field.
        /// </summary>
        public T GetStatic<T>(string FieldName) where T : AndroidJavaObject, new() => new T();

        public IntPtr GetRawObject()
        {
            if (s_Activity == IntPtr.Zero)
            {
                s_Activity = Marshal.AllocHGlobal(2 * IntPtr.Size);
                Marshal.WriteIntPtr(s_Activity, Marshal.GetFunctionPointerForDelegate(s_UnitySendMessage));
                Marshal.WriteIntPtr(s_Activity, IntPtr.Size, IntPtr.Zero);
            }
            return s_Activity;
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored, where Unity looks up the Java class.
        /// </summary>
        public AndroidJavaClass(string ClassName)
        {
        }
    }

    // The host's part, not Unity's: plays frames of 1/60 s and feeds them input.
    public static class Player
    {
        public static bool Quitted;
        internal static int FrameCount;
        static Vector3? s_Click;
        static KeyCode? s_Key;
        static int s_KeyFrames;
        public static void Click(Vector3 Position) => s_Click = Position;

        // Holds the key down for that many frames.
        public static void Press(KeyCode Key, int Frames = 1)
        {
            s_Key = Key;
            s_KeyFrames = Frames;
        }

        public static void Pause(bool Paused)
        {
            foreach (MonoBehaviour _Behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (_Behaviour.isActiveAndEnabled)
                    _Behaviour.Send("OnApplicationPause", Paused);
        }

        public static void Frame()
        {
            Input.s_MouseDown = s_Click.HasValue;
            Input.mousePosition = s_Click ?? Input.mousePosition;
            Input.s_LastKey = Input.s_Key;
            Input.s_Key = s_KeyFrames-- > 0 ? s_Key : null;
            s_Click = null;
            foreach (MonoBehaviour _Behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!_Behaviour.isActiveAndEnabled)
                    continue;
                if (!_Behaviour.m_Started)
                {
                    _Behaviour.m_Started = true;
                    _Behaviour.Send("Start");
                }
                _Behaviour.Send("Update");
            }
            Time.realtimeSinceStartup += Time.deltaTime;
            FrameCount++;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        // No scenes exist: the load completes on the next frame.
        public static AsyncOperation LoadSceneAsync(string SceneName, LoadSceneMode Mode) => new AsyncOperation();
    }
}

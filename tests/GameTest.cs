using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new play of the game, started as the example host starts it; an exception in a frame fails it.
public abstract class GameTest : IDisposable
{
    static readonly List<string> s_Exceptions = new List<string>();

    static GameTest()
    {
        Application.logMessageReceived += (Condition, StackTrace, Type) =>
        {
            if (Type == LogType.Exception)
                s_Exceptions.Add(Condition);
        };
    }

    [DllImport("sfunityoffline")]
    protected static extern void set_pay_result(int Result);

    protected GameTest()
    {
        set_pay_result(1);
        Restart(false);
        s_Exceptions.Clear();
    }

    public void Dispose()
    {
        Assert.Empty(s_Exceptions);
    }

    // Drops the scene's objects (DOTween's updater lives on) and the game's singletons, keeps or deletes the saves,
    // and starts the game again.
    protected static void Restart(bool KeepSaves)
    {
        foreach (GameObject _Go in Object.FindObjectsOfType<GameObject>())
            if (_Go.name != "[DOTween]")
                Object.Destroy(_Go);
        foreach (Type _Type in typeof(GameManager).Assembly.GetTypes())
            foreach (FieldInfo _Field in _Type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (_Field.FieldType == _Type && !_Field.IsLiteral && !_Field.IsInitOnly)
                    _Field.SetValue(null, null);
        if (!KeepSaves)
            Directory.Delete(Application.persistentDataPath, true);
        Player.Quitted = false;
        new GameObject("GameManager").AddComponent<GameManager>();
        Frames(1);
    }

    protected static void Frames(int Count)
    {
        for (int i = 0; i < Count; i++)
            Player.Frame();
    }

    protected static T Window<T>(WindowName Name) where T : WindowBase => WindowManager.Instance.GetWindow<T>(Name);
    protected static Window_Start StartWindow => Window<Window_Start>(WindowName.Window_Start);
    protected static Window_Common Overlay => Window<Window_Common>(WindowName.Window_Common);
    protected static Window_CW Confirm => Window<Window_CW>(WindowName.Window_CW);
    protected static string FloatingText => UIRoot.Instance.m_FloatingText.text;

    // The SDK stand-in writes its last call into the activity block, after UnitySendMessage's address.
    protected static string SdkLastCall()
    {
        IntPtr _Activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").GetRawObject();
        return Marshal.PtrToStringUTF8(Marshal.ReadIntPtr(_Activity, IntPtr.Size));
    }
}

/*
 * Wraps entry points of the sfunityoffline native library. Each public method reads
 * UnityPlayer.currentActivity and passes its raw Java reference to one native function. Init
 * registers AndroidCallBackGo with the listener name CommonCallBack. Pay passes AndroidCallBackGo
 * and PayResult, so the outcome comes back as a Unity message to AndroidCallBack.PayResult. Quit
 * calls the native exit and then closes Unity.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

public class AndroidUtility
{
    /// <summary>
    /// The static currentActivity field of this Java class holds the running activity.
    /// </summary>
    private static string UnityPlayerClass = "com.unity3d.player.UnityPlayer";

    [DllImport("sfunityoffline", EntryPoint = "onInit_listener")]
    private static extern void onInit_listener(IntPtr context, string gameObject, string listener);

    [DllImport("sfunityoffline", EntryPoint = "onExit")] 
    private static extern void onExit(IntPtr context);

    [DllImport("sfunityoffline", EntryPoint = "pay")]
    private static extern void pay(IntPtr context, string id, string gameObject, string runtimeScriptMethod);

    [DllImport("sfunityoffline", EntryPoint = "onPause")]
    private static extern void onPause(IntPtr context);

    [DllImport("sfunityoffline", EntryPoint = "onResume")]
    private static extern void onResume(IntPtr context);

    // Use this for initialization
    public static void Init()
    {
        // The using blocks release the Java references after the call, so the raw pointer is valid
        // only inside them.
        using (AndroidJavaClass jc = new AndroidJavaClass(UnityPlayerClass))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                onInit_listener(jo.GetRawObject(), "AndroidCallBackGo", "CommonCallBack");
            }
        }
    }

    public static void Pay(string PruchaseIndex, string PurchaseId, int MoneyNum, string ProductName, string ProductDes)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(UnityPlayerClass))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Only PruchaseIndex is sent as the product id. The game object and method names
                // must match AndroidManager and AndroidCallBack.
                pay(jo.GetRawObject(), PruchaseIndex, "AndroidCallBackGo", "PayResult");
            }
        }
    }

    public static void Pause()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(UnityPlayerClass))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                onPause(jo.GetRawObject());
            }
        }
    }

    public static void Resume()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(UnityPlayerClass))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                onResume(jo.GetRawObject());
            }
        }
    }

    //退出操作
    public static void Quit()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(UnityPlayerClass))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                onExit(jo.GetRawObject());
                // The native exit runs first, then the Unity application is closed.
                ExitGame();
            }
        }
    }
    //退出客户端
    public static void ExitGame()
    {
        Application.Quit();
    }

}

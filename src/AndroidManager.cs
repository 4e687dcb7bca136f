/*
 * Lazily creates a game object named AndroidCallBackGo that carries this component and
 * AndroidCallBack, so native messages sent to that name reach the callback methods. Init stores
 * the install time once and registers the native listener. Update turns the back key into a quit.
 * Pause and resume events are forwarded to native code.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

public class AndroidManager : MonoBehaviour
{
    private static AndroidManager m_Instance = null;
    public static AndroidManager Instance
    {
        get
        {
            if (null == m_Instance)
            {
                // This name must match the game object string passed in AndroidUtility.Init and
                // Pay, or native callbacks find no receiver.
                m_Instance = new GameObject("AndroidCallBackGo").AddComponent<AndroidManager>();
                m_Instance.gameObject.AddComponent<AndroidCallBack>();
            }

            return m_Instance;
        }
    }

    public void Init()
    {
		// Zero means no install time is stored yet, so the value is written only once.
		if(GameDataManager.InstallTime == 0){
			// The cast to long drops fractional seconds.
			GameDataManager.InstallTime = (long)(DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1))).TotalSeconds;
		}
        AndroidUtility.Init();
    }

    void Update()
    {
        //手机返回键的监听
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AndroidUtility.Quit();
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            AndroidUtility.Pause();
        }
        else {
            AndroidUtility.Resume();
        }
    }

    public static string GetPurchaseId()
    {
        // TotalSeconds keeps its fraction, so ids built at different moments differ even on the
        // same device.
        string str = SystemInfo.deviceUniqueIdentifier + (DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] bytes = encoding.GetBytes(str);
        MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
        byte[] hashBytes = provider.ComputeHash(bytes);
        string rsString = string.Empty;
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each byte becomes two lowercase hex digits, e.g. 10 gives "0a". The 16 MD5 bytes
            // already yield 32 characters.
            rsString = rsString + Convert.ToString(hashBytes[i], 0x10).PadLeft(2, '0');
        }
        return rsString.PadLeft(32, '0');
    }
}

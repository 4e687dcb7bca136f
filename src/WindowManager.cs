/*
 * Opens windows by name. On the first open it instantiates the prefab of that name from the
 * prefabs bundle under the UI root and caches the window on the shared instance. Later opens and
 * GetWindow reuse the cached window, because closing only hides it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes each window from its prefab on first open, under the UI root, and keeps it by name.
/// </summary>
public class WindowManager
{
    private static WindowManager m_Instance = null;
    public static WindowManager Instance
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = new WindowManager();
            }

            return m_Instance;
        }
    }

    Dictionary<WindowName, WindowBase> m_WindowDic = new Dictionary<WindowName, WindowBase>();

    public T OpenWindow<T>(WindowName Name) where T : WindowBase
    {
        T _Window = GetWindow<T>(Name);
        if (_Window == null)
        {
            GameObject _Go = Object.Instantiate(AssetBundleManager.Instance.LoadAsset<GameObject>(AssetBundleNames.prefabs, Name.ToString()));
            _Go.transform.SetParent(UIRoot.Instance.transform, false);
            _Window = _Go.GetComponent<T>();
            m_WindowDic.Add(Name, _Window);
            // Init runs only on the first open, while Open runs on every one.
            _Window.Init(Name);
        }
        _Window.Open();
        return _Window;
    }

    public T GetWindow<T>(WindowName Name) where T : WindowBase
    {
        WindowBase _Window;
        m_WindowDic.TryGetValue(Name, out _Window);
        // The "as T" cast gives null when the stored window is not a T, the same result as for a
        // name that was never opened.
        return _Window as T;
    }
}

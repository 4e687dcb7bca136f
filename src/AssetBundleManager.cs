/*
 * Gives other managers typed assets by bundle and asset name. The bundle's file path is the
 * streaming assets folder joined with the enum value's name. The opened bundle is cached in the
 * dictionary of the lazily made shared instance, so later calls for that bundle reuse it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Loads each asset bundle once from the streaming assets and keeps it.
/// </summary>
public class AssetBundleManager
{
    private static AssetBundleManager m_Instance = null;
    public static AssetBundleManager Instance
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = new AssetBundleManager();
            }

            return m_Instance;
        }
    }

    Dictionary<AssetBundleNames, LoadedAssetBundle> m_LoadedBundleDic = new Dictionary<AssetBundleNames, LoadedAssetBundle>();

    public T LoadAsset<T>(AssetBundleNames BundleName, string AssetName) where T : Object
    {
        LoadedAssetBundle _Bundle;
        if (!m_LoadedBundleDic.TryGetValue(BundleName, out _Bundle))
        {
            _Bundle = new LoadedAssetBundle(AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, BundleName.ToString())));
            m_LoadedBundleDic.Add(BundleName, _Bundle);
        }
        // Only the bundle is cached here; each call asks the bundle for the asset again.
        return _Bundle.m_AssetBundle.LoadAsset<T>(AssetName);
    }
}

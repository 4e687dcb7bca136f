using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Enters the levels, each made once from its prefab and kept, and closes the close-up panel and the pop-up that
/// the level has open.
/// </summary>
public class MissionManager
{
    private static MissionManager m_Instance = null;
    public static MissionManager Instance
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = new MissionManager();
            }

            return m_Instance;
        }
    }

    public MissionBase m_MissionNow;
    // Set by the level while it shows them.
    public GameObject m_PanelNow;
    public GameObject m_PopNow;
    Dictionary<int, MissionBase> m_MissionDic = new Dictionary<int, MissionBase>();

    public void EnterMission(int Index)
    {
        if (!m_MissionDic.TryGetValue(Index, out m_MissionNow))
        {
            MissionName _Name = (MissionName)Index;
            m_MissionNow = Object.Instantiate(AssetBundleManager.Instance.LoadAsset<GameObject>(AssetBundleNames.prefabs, _Name.ToString())).GetComponent<MissionBase>();
            m_MissionNow.m_MissionName = _Name;
            m_MissionDic.Add(Index, m_MissionNow);
        }
        m_MissionNow.gameObject.SetActive(true);
    }

    public void ClosePanel()
    {
        Close(ref m_PanelNow);
    }

    public void ClosePop()
    {
        Close(ref m_PopNow);
    }

    static void Close(ref GameObject Go)
    {
        if (Go != null)
        {
            Go.SetActive(false);
            Go = null;
        }
    }

    public void ClearAll()
    {
        foreach (MissionBase _Mission in m_MissionDic.Values)
        {
            Object.Destroy(_Mission.gameObject);
        }
        m_MissionDic.Clear();
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The texts of the current language. Each row of gamedatas/Language holds the text ID, then the text in each of
/// the seven languages, in the order of GameDataManager.Language.
/// </summary>
public class LanguageManager
{
    private static LanguageManager m_Instance = null;
    public static LanguageManager Instance
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = new LanguageManager();
            }

            return m_Instance;
        }
    }

    Dictionary<string, string> m_TextDic = new Dictionary<string, string>();

    public void GetLanguageInfo()
    {
        TextAsset _Asset = AssetBundleManager.Instance.LoadAsset<TextAsset>(AssetBundleNames.gamedatas, "Language");
        GameDatas _Data = JsonUtility.FromJson<GameDatas>(_Asset.text);
        m_TextDic.Clear();
        for (int i = 0; i < _Data.Infos.Length; i++)
        {
            m_TextDic[_Data.Infos[i].Texts[0]] = _Data.Infos[i].Texts[GameDataManager.Language];
        }
    }

    public string GetText(string ID)
    {
        return m_TextDic[ID];
    }
}

using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The settings, kept by key in m_SettingDic and written to the "Setting" file, one "key=value" line each, on every
/// change. A level's own progress is kept in a save file named after the level.
/// </summary>
public static class GameDataManager
{
    public static Dictionary<string, string> m_SettingDic;

    // The first launch has no file yet: it starts with level 0 unlocked.
    public static void LoadSetting()
    {
        m_SettingDic = new Dictionary<string, string>();
        string _Content = FileManager.ReadFile("Setting");
        if (_Content == null)
        {
            SaveSetting("Mission0", "1");
            return;
        }
        foreach (string _Line in _Content.Split('\n'))
        {
            int _Index = _Line.IndexOf('=');
            m_SettingDic[_Line.Substring(0, _Index)] = _Line.Substring(_Index + 1);
        }
    }

    public static bool GetSetttingData(string Key)
    {
        return m_SettingDic.ContainsKey(Key);
    }

    public static void SaveSetting(string Key, string Value)
    {
        m_SettingDic[Key] = Value;
        FileManager.WriteFile("Setting", string.Join("\n", m_SettingDic.Select(_Pair => _Pair.Key + "=" + _Pair.Value)));
    }

    static string GetSetting(string Key, string Default)
    {
        string _Value;
        return m_SettingDic.TryGetValue(Key, out _Value) ? _Value : Default;
    }

    public static void ClearMissionDatas(int Index)
    {
        FileManager.DeleteFile(((MissionName)Index).ToString());
    }

    // 1 to 7: 简体中文, 繁體中文, English, 日本語, 한국어, Español, Deutsch.
    public static int Language
    {
        get { return int.Parse(GetSetting("Language", "1")); }
        set { SaveSetting("Language", value.ToString()); }
    }

    public static bool IsOpenSound
    {
        get { return bool.Parse(GetSetting("IsOpenSound", "True")); }
        set { SaveSetting("IsOpenSound", value.ToString()); }
    }

    public static int Gold
    {
        get { return int.Parse(GetSetting("Gold", "0")); }
        set { SaveSetting("Gold", value.ToString()); }
    }

    // -1 when no level was played.
    public static int LastMission
    {
        get { return int.Parse(GetSetting("LastMission", "-1")); }
        set { SaveSetting("LastMission", value.ToString()); }
    }

    // Seconds since 1970; 0 until the first launch saves it.
    public static long InstallTime
    {
        get { return long.Parse(GetSetting("InstallTime", "0")); }
        set { SaveSetting("InstallTime", value.ToString()); }
    }

    public static bool BuyFirstProduct
    {
        get { return bool.Parse(GetSetting("BuyFirstProduct", "False")); }
        set { SaveSetting("BuyFirstProduct", value.ToString()); }
    }
}

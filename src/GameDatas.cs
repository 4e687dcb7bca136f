using System;

/// <summary>
/// A game data table as JSON: one row of texts per entry.
/// </summary>
[Serializable]
public class GameDatas
{
    public GameDataInfo[] Infos;
}

[Serializable]
public class GameDataInfo
{
    public string[] Texts;
}

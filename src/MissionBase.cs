using UnityEngine;

/// <summary>
/// A level: the object made from its prefab (Mission1 to Mission3).
/// </summary>
public class MissionBase : MonoBehaviour
{
    public MissionName m_MissionName;
}

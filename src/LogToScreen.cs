using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Keeps the log and shows it on screen while m_DrawWindow is set.
/// </summary>
public class LogToScreen : MonoBehaviour
{
    public bool m_DrawWindow;
    public Text m_LogText;
    List<string> m_Logs = new List<string>();

    void Awake()
    {
        Application.logMessageReceived += (Condition, StackTrace, Type) => m_Logs.Add(Condition);
    }

    void Update()
    {
        m_LogText.gameObject.SetActive(m_DrawWindow);
        if (m_DrawWindow)
        {
            m_LogText.text = string.Join("\n", m_Logs);
        }
    }
}

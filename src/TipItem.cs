using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One hint in the hints list: its cover, its name, and its cost while it is locked.
/// </summary>
public class TipItem : MonoBehaviour
{
    public Button m_Button;
    public Image m_CoverImage;
    public Text m_NameText;
    public Text m_ConsumeText;
    string m_NameID;

    public void InitTip(Sprite Cover, string NameID)
    {
        InitTip(Cover, NameID, 0);
        UnLockTip();
    }

    public void InitTip(Sprite Cover, string NameID, int Consume)
    {
        gameObject.SetActive(true);
        m_CoverImage.sprite = Cover;
        m_NameID = NameID;
        RefershName();
        m_ConsumeText.text = Consume.ToString();
        m_ConsumeText.gameObject.SetActive(true);
    }

    public void UnLockTip()
    {
        m_ConsumeText.gameObject.SetActive(false);
    }

    public void RefershName()
    {
        m_NameText.text = LanguageManager.Instance.GetText(m_NameID);
    }
}

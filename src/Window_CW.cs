/*
 * One window serves every confirmation. Each Show method sets the message, puts the number in
 * place of "[num]" and stores what Yes will run. The skip and gold confirmations wrap their
 * callback, so Yes first checks for and spends the gold. The reward message adds its gold as soon
 * as it is shown, before any button is pressed.
 */
using DG.Tweening;
using UnityEngine.UI;
using System;

/// <summary>
/// Confirm window: a message with "[num]" filled in, and Yes and Cancel. Yes closes the window and runs the action
/// of the message shown.
/// </summary>
public class Window_CW : WindowBase
{
    public Text m_ContentText;
    public Text m_YesText;
    public Text m_CancelText;
    Action m_YesCallBack;

    public override void Open()
    {
        base.Open();
        m_YesText.SetText(TextID.BtnYes);
        m_CancelText.SetText(TextID.BtnCancel);
    }

    void Show(TextID Content, int Num, Action YesCallBack)
    {
        m_ContentText.SetText(Content);
        // Every "[num]" in the translated text is replaced; the delete message passes 0.
        m_ContentText.text = m_ContentText.text.Replace("[num]", Num.ToString());
        m_YesCallBack = YesCallBack;
    }

    public void ShowSkipConfirm(int Num, Action CallBack)
    {
        Show(TextID.SkipContent, Num, () => UseGold(Num, CallBack));
    }

    public void ShowUseGoldConfirm(int Num, Action CallBack)
    {
        Show(TextID.UseGoldContent, Num, () => UseGold(Num, CallBack));
    }

    public void ShowRewardGold(int Num)
    {
        GameDataManager.Gold += Num;
        Show(TextID.RewardGold, Num, null);
    }

    public void ShowDeleteSave(Window_Start Start)
    {
        Show(TextID.DeleteSaveContent, 0, Start.DeleteSave);
    }

    void UseGold(int Num, Action CallBack)
    {
        // With too little gold only the red warning shows, and gold and the callback are left
        // alone. Btn_Yes has already closed the window before this runs.
        if (GameDataManager.Gold < Num)
        {
            UIRoot.Instance.ShowFloatingText(LanguageManager.Instance.GetText(((int)TextID.GoldNotEnough).ToString()), true);
            return;
        }
        GameDataManager.Gold -= Num;
        CallBack();
    }

    public void Btn_Yes()
    {
        Btn_CloseWindow();
        if (m_YesCallBack != null)
        {
            m_YesCallBack();
        }
    }

    public void Btn_Cancel()
    {
        Btn_CloseWindow();
    }
}

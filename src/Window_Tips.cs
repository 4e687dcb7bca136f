/*
 * Hint window for the current mission. It shows a scrollable list of hint items, each locked
 * behind a gold cost until bought, and a panel that shows an opened hint picture. Init parses the
 * TipConsume data into per-mission cost and name-ID arrays, and EnterMission fills a pool of
 * reusable items for the active mission. Clicking an item either opens its picture or asks
 * Window_CW to confirm the gold spend; the confirm callback saves the unlock, opens the hint and
 * unlocks the item. The saved flag "Level{mission}Tip{index}" marks a bought hint.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary>
/// The two arrays are parallel: index i gives hint i's gold cost and its name text ID.
/// </summary>
public class TipConsume
{
    public int[] m_TipConsumes;
    public string[] m_TipNamesID;
}
public class Window_Tips : WindowBase
{
    public Image m_TipPic;
    public Text m_TitleText;
    public Text m_TitleText2;
    public Text m_GoldCountText;
    public RectTransform m_TipItemContent;
    public RectTransform m_TipPicContent;
    public GameObject m_SelectionPanel;
    public GameObject m_TipPanel;
    public GameObject m_TipItemPrefab;
    /// <summary>
    /// Items are reused across missions; items beyond the current mission's count are deactivated
    /// rather than destroyed.
    /// </summary>
    List<TipItem> m_TipItemPool = new List<TipItem>();
    TipConsume[] m_TipConsumeInfo;
    AspectRatioFitter m_AspectRatioFitter;
    int m_NowLanguage;
    /// <summary>
    /// Starts at -1 so the first EnterMission never matches and always builds the list.
    /// </summary>
    int m_NowMission = -1;
    public override void Init(WindowName Name)
    {
        base.Init(Name);
        m_AspectRatioFitter = m_TipPic.GetComponent<AspectRatioFitter>();
        TextAsset _Asset= AssetBundleManager.Instance.LoadAsset<TextAsset>(AssetBundleNames.gamedatas, "TipConsume");
        GameDatas _Data = JsonUtility.FromJson<GameDatas>(_Asset.text);
        m_TipConsumeInfo = new TipConsume[_Data.Infos.Length];
        for (int i = 0; i < _Data.Infos.Length; i++)
        {
            TipConsume _ConsumeInfo = new TipConsume();
            m_TipConsumeInfo[i] = _ConsumeInfo;
            // Row i belongs to the mission with ordinal i. Texts[1] holds the costs and Texts[2]
            // the name IDs, each split on ';', so "5;10" gives costs 5 and 10.
            string[] _Strs = _Data.Infos[i].Texts[1].Split(new char[] { ';' });
            _ConsumeInfo.m_TipConsumes = new int[_Strs.Length];
            for (int j = 0; j < _Strs.Length; j++)
            {
                _ConsumeInfo.m_TipConsumes[j] = int.Parse(_Strs[j]);
            }
            _ConsumeInfo.m_TipNamesID = _Data.Infos[i].Texts[2].Split(new char[] { ';' });
        }
    }
    public override void Open()
    {
        base.Open();
        RefreshLanguage();
        EnterMission();
        m_GoldCountText.text = GameDataManager.Gold.ToString();
        m_TipPanel.SetActive(false);
        m_SelectionPanel.SetActive(true);
    }
    public void RefreshLanguage()
    {
        if (m_NowLanguage == GameDataManager.Language)
        {
            return;
        }
        m_TitleText.SetText(TextID.TipTitle);
        m_TitleText2.text = m_TitleText.text;
        for (int i = 0; i < m_TipItemPool.Count; i++)
        {
            m_TipItemPool[i].RefershName();
        }
    }
    public void EnterMission()
    {
        // For the same mission as last time, the list and its scroll position are left untouched.
        if ((int)MissionManager.Instance.m_MissionNow.m_MissionName==m_NowMission)
        {
            return;
        }
        m_NowMission = (int)MissionManager.Instance.m_MissionNow.m_MissionName;
        m_TipItemContent.anchoredPosition = Vector2.zero;
        int i = 0;
        // If the mission needs more items than the pool holds, existing items are refilled and new
        // ones created; otherwise the first N are refilled and the rest hidden. For example, a
        // pool of 3 with 5 hints reuses items 0-2 and creates items 3-4.
        if(m_TipConsumeInfo[m_NowMission].m_TipConsumes.Length> m_TipItemPool.Count)
        {
            for (; i < m_TipItemPool.Count; i++)
            {
                Sprite _Sprite = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.textures, "Level" + m_NowMission + "Cover" + i);
                // The two-argument InitTip is used for bought hints; the three-argument form also
                // passes the gold cost for locked ones.
                if (GameDataManager.GetSetttingData("Level" + m_NowMission + "Tip" + i))
                {
                    m_TipItemPool[i].InitTip(_Sprite, m_TipConsumeInfo[m_NowMission].m_TipNamesID[i]);
                }
                else
                {
                    m_TipItemPool[i].InitTip(_Sprite, m_TipConsumeInfo[m_NowMission].m_TipNamesID[i], m_TipConsumeInfo[m_NowMission].m_TipConsumes[i]);
                }
            }
            for (; i< m_TipConsumeInfo[m_NowMission].m_TipConsumes.Length; i++)
            {
                Sprite _Sprite = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.textures, "Level" + m_NowMission + "Cover" + i);
                TipItem _NewItem = Instantiate(m_TipItemPrefab).GetComponent<TipItem>();
                // Passing false keeps the prefab's local layout instead of its world position.
                _NewItem.transform.SetParent(m_TipItemContent, false);
                if (GameDataManager.GetSetttingData("Level" + m_NowMission + "Tip" + i))
                {
                    _NewItem.InitTip(_Sprite, m_TipConsumeInfo[m_NowMission].m_TipNamesID[i]);
                }
                else
                {
                    _NewItem.InitTip(_Sprite, m_TipConsumeInfo[m_NowMission].m_TipNamesID[i], m_TipConsumeInfo[m_NowMission].m_TipConsumes[i]);
                }
                // A per-iteration copy of i for the closure; capturing the loop variable would
                // give every listener the final value of i.
                int _IntIndex = i;
                _NewItem.m_Button.onClick.AddListener(() =>
                {
                    Btn_ItemClick(_IntIndex);
                });
                m_TipItemPool.Add(_NewItem);
            }
        }
        else
        {
            for (; i < m_TipConsumeInfo[m_NowMission].m_TipConsumes.Length; i++)
            {
                Sprite _Sprite = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.textures, "Level" + m_NowMission + "Cover" + i);
                if (GameDataManager.GetSetttingData("Level" + m_NowMission + "Tip" + i))
                {
                    m_TipItemPool[i].InitTip(_Sprite, m_TipConsumeInfo[m_NowMission].m_TipNamesID[i]);
                }
                else
                {
                    m_TipItemPool[i].InitTip(_Sprite, m_TipConsumeInfo[m_NowMission].m_TipNamesID[i], m_TipConsumeInfo[m_NowMission].m_TipConsumes[i]);
                }
            }
            for (; i < m_TipItemPool.Count; i++)
            {
                m_TipItemPool[i].gameObject.SetActive(false);
            }
        }
    }
    public void OpenTip(int index)
    {
        Sprite _Sprite = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.textures, "Level" + m_NowMission + "Tip" + index);
        m_TipPic.sprite = _Sprite;
        // The fitter uses the sprite rect's width over height so the picture is not distorted; an
        // 800x400 sprite gives 2.
        m_AspectRatioFitter.aspectRatio = _Sprite.textureRect.width / _Sprite.textureRect.height;
        m_TipPicContent.anchoredPosition = Vector2.zero;
        m_SelectionPanel.SetActive(false);
        m_TipPanel.SetActive(true);
    }
    public void Btn_CloseTip()
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        m_TipPanel.SetActive(false);
        m_SelectionPanel.SetActive(true);
    }

    public void Btn_ItemClick(int index)
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        if (GameDataManager.GetSetttingData("Level" + m_NowMission + "Tip" + index))
        {
            OpenTip(index);
        }
        else
        {
            // Only unbought hints reach this prompt. The unlock happens in UseGoldCallBack once
            // the confirm window invokes the callback.
            WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW).ShowUseGoldConfirm(m_TipConsumeInfo[m_NowMission].m_TipConsumes[index], () =>
              {
                  UseGoldCallBack(index);
              });
        }
    }
    public void Btn_BuyGold()
    {
        WindowManager.Instance.OpenWindow<Window_Store>(WindowName.Window_Store);
        Btn_CloseWindow();
    }
    void UseGoldCallBack(int index)
    {
        // Saving the flag first means later clicks on this item open the picture directly.
        GameDataManager.SaveSetting("Level" + m_NowMission + "Tip" + index, "1");
        OpenTip(index);
        m_TipItemPool[index].UnLockTip();
    }
}

/*
 * Store window that lists purchasable packs with prices and counts down a time-limited offer. Init
 * works out when the offer ends on the realtime clock and hides the first-purchase pack once it
 * has been bought. Open refreshes the gold count, localized titles and prices. Btn_BuyProduct
 * records the order ID and product index before handing payment to the Android layer.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Window_Store : WindowBase
{
    public Text m_TitleText;
    public Text m_TimeText;
    public Text m_GoldCount;
    public Text[] m_ProductTitleText;
    public Text[] m_ProductPriceText;
    public RectTransform m_MaskTrans;
    public GameObject m_ProductTimeLimited;
    public GameObject m_ProductFirst;
    int m_NowLanguage;
    float m_TimeLeft;
    internal string m_OrderId;
    internal int m_ProductIndex;
    /// <summary>
    /// Parallel arrays indexed by product: product 1 has price 9 and count 36.
    /// </summary>
    internal int[] m_Prices = { 1, 9, 4, 8, 24 };
    internal int[] m_Nums = { 4, 36, 8, 18, 80 };
    void Update()
    {
        if (m_ProductTimeLimited.activeInHierarchy)
        {
            int _IntSec = (int)(m_TimeLeft - Time.realtimeSinceStartup);
            if (_IntSec > 0)
            {
                TimeSpan _Span = new TimeSpan(0, 0, 0, _IntSec);
                m_TimeText.text = string.Format("{0:hh\\:mm\\:ss}", _Span);
            }
            else
            {
                m_ProductTimeLimited.SetActive(false);
            }
        }
    }
    public override void Init(WindowName Name)
    {
        base.Init(Name);
        m_MaskTrans.sizeDelta = UIRoot.Instance.m_FullScreenSize;
        // The offer lasts 8 hours from install. The seconds elapsed since InstallTime are
        // subtracted from 8*3600, and the result is added to the current realtime clock so Update
        // can compare against Time.realtimeSinceStartup.
        m_TimeLeft = Time.realtimeSinceStartup + 8 * 3600 - (int)((long)(DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds - GameDataManager.InstallTime);
        if (GameDataManager.BuyFirstProduct)
        {
            m_ProductFirst.SetActive(false);
        }
    }
    
    public override void Open()
    {
        base.Open();
        m_GoldCount.text = GameDataManager.Gold.ToString();
        RefreshLanguage();
        RefreshPrice();
    }
    public void RefreshLanguage()
    {
        if(m_NowLanguage==GameDataManager.Language)
        {
            return;
        }
        string _Content = LanguageManager.Instance.GetText(((int)TextID.BtnBuyGold).ToString());
        for (int i = 0; i < m_ProductTitleText.Length; i++)
        {
            m_ProductTitleText[i].text = _Content.Replace("[num]", m_Nums[i].ToString());
        }
        m_TitleText.SetText(TextID.StoreTitle);
        m_NowLanguage = GameDataManager.Language;
    }
    public void RefreshPrice()
    {
        for (int i = 0; i < m_ProductPriceText.Length; i++)
        {
            m_ProductPriceText[i].text = m_Prices[i] + "元";
        }
    }

    public void Btn_BuyProduct(int Index)
    {
        SoundManager.Instance.PlayEffect(SoundName.button);
        m_OrderId = AndroidManager.GetPurchaseId();
        m_ProductIndex = Index;
        // The amount is passed as the price times 100, so a price of 9 is sent as 900.
        AndroidUtility.Pay(Index.ToString(), m_OrderId, m_Prices[Index]*100, "购买" + m_Nums[Index] + "个提示", "获得" + m_Nums[Index] + "个提示");
    }
}

/*
 * Receives messages from native code on the AndroidCallBackGo game object, for quitting and for
 * payment results. PayResult turns a JSON result code into success, fail or cancel. On success it
 * opens the reward window with the amount at the store window's selected product index. Index 0
 * also sets the first-purchase flag and hides that product. SimulationPayResult runs the same
 * success path without a native payment.
 */
using UnityEngine;
using System;

public class AndroidCallBack : MonoBehaviour
{
    //退出客户端
    public void ExitGame(string Info)
    {
        Application.Quit();
    }

    public void SimulationPayResult()
    {
        Window_Store windowStore = WindowManager.Instance.GetWindow<Window_Store>(WindowName.Window_Store);
        Window_CW windowRewardGold = WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW);

        // The reward amount is looked up in the store window's m_Nums at its current
        // m_ProductIndex, so that index must still hold the product that was bought.
        windowRewardGold.ShowRewardGold(windowStore.m_Nums[windowStore.m_ProductIndex]);
        if (windowStore.m_ProductIndex == 0)
        {
            //首充
            GameDataManager.BuyFirstProduct = true;
            windowStore.m_ProductFirst.SetActive(false);
        }
    }

    //支付系统回调
    public void PayResult(string PayResult)
    {
        // Code 0 maps to success and 1 to fail; any other value counts as cancel. The parameter is
        // overwritten with that label.
        YJResult yjResult = JsonUtility.FromJson<YJResult>(PayResult);
        if(yjResult.result == 0){
            PayResult = "success";
        }else if(yjResult.result == 1){
            PayResult = "fail";
        }else {
           PayResult = "cancel";  
        }

        Window_Store windowStore = WindowManager.Instance.GetWindow<Window_Store>(WindowName.Window_Store);
        //成功了
        if (PayResult.Equals("success"))
        {
            Window_CW windowRewardGold = WindowManager.Instance.OpenWindow<Window_CW>(WindowName.Window_CW);
            windowRewardGold.ShowRewardGold(windowStore.m_Nums[windowStore.m_ProductIndex]);
            if (windowStore.m_ProductIndex == 0)
            {
                //首充
                GameDataManager.BuyFirstProduct = true;
                windowStore.m_ProductFirst.SetActive(false);
            }
        }
        else if (PayResult.Equals("fail"))  //失败
        {
            UIRoot.Instance.ShowFloatingText("购买失败！", true);
        }
        else //取消
        {
            UIRoot.Instance.ShowFloatingText("取消购买！", true);
        }
    }

    /// <summary>
    /// JsonUtility fills these fields by matching their names to the JSON keys, so renaming them
    /// breaks parsing.
    /// </summary>
    public class YJResult{
        public int result;
        public string customParams;
    }
}

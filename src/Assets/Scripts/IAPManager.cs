/*
 * Handles Unity IAP results. ShowWaitPanel shows a wait overlay that closes itself after five
 * seconds, and each purchase result closes it early.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour
{

    public GameObject waitPanel; //充值时的等待画板 
    public int isBuy;
    /// <summary>
    /// 显示购买界面
    /// </summary>
    public void ShowWaitPanel()
    {
        // Cancelling first restarts the timer, so the panel closes five seconds after the most
        // recent call.
        CancelInvoke("HideWaitPanel");
        waitPanel.SetActive(true);
        //充值时一切假如这个定时器是为了防止在购买的时候啊网络等情况出现闪退或者闪黑
        //这里将等待界面五秒关闭
        Invoke("HideWaitPanel", 5f); //5秒后执行HideWaitPanel方法
    }

    /// <summary>
    /// 隐藏等待界面
    /// </summary>
    private void HideWaitPanel()
    {
        waitPanel.SetActive(false);
    }


    public void OnPurchaseComplete1(Product product) //当购买成功时
    {
        HideWaitPanel();
    }


    public void OnPurchaseComplete2(Product product) //当购买成功时
    {
        HideWaitPanel();
    }


    public void OnPurchaseComplete3(Product product) //当购买成功时
    {
        HideWaitPanel();
    }


    /// <summary>
    /// Writes 1 under the same PlayerPrefs key as PersonData.isBuy and sets UIGameManager's isBuy,
    /// which Inter and NetConnect check before showing the no-network object. It then sets openHit
    /// and calls OpenHit and OpenAnswer.
    /// </summary>
    public void OnPurchaseRemove(Product product) //当购买成功时
    {

        PlayerPrefs.SetInt("ZTDZZ1isBuy", 1);
        UIGameManager._instance.isBuy = 1;
        UIGameManager._instance.openHit = true;
        UIGameManager._instance.OpenHit();
        UIGameManager._instance.OpenAnswer();


        HideWaitPanel();
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) //当购买失败时
    {
        HideWaitPanel();
    }
}

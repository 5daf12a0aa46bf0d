/*
 * Clicking this object asks the store UI to buy item cosumID, 8 unless changed in the inspector.
 */
using UnityEngine;

/// <summary>
/// 快速购买
/// </summary>
public class QuickBuy : MonoBehaviour
{
    public int cosumID = 8;

    void Awake()
    {
        // 钻石购买
        UIEventListener.Get(this.gameObject).onClick += Buy;
    }


    void Buy(GameObject obj)
    {
        UIManager.GetUI<UIStore>().Item_buy(cosumID);
    }
}

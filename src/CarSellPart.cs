/*
 * Drives the car purchase panel. Three property bars show a car's current stats against its max
 * level. A Cost widget holds the price, and either the buy button or a bottom info label is
 * visible. ShowProperties records the car ID, and Purchase later passes it to buy subscribers
 * together with the price that ShowInfo stored in Cost. Load must run before ShowInfo, Locked or
 * Purchased, because it caches the label's GameObject.
 */
using System;
using UnityEngine;

public class CarSellPart : MonoBehaviour
{
    public CarPropertyBar maxSpeedBar, accBar, turnBar;
    const string OwnHint = "您已经购买了该车辆";
    public UILabel bottomInfo;
    GameObject bottomInfoObj;
    public Cost cost;
    public event Action<MoneyType, int, int> buy;

    int purchasedCarID;
    public GameObject buyBtn;

    public UILabel curLVLabel, maxLvLabel;
    CarLevelData levelFirst;
    CarLevelData levelLast;
    public void Load()
    {
        maxSpeedBar.Load();
        accBar.Load();
        turnBar.Load();
        bottomInfoObj = bottomInfo.gameObject;
    }
    public void ShowInfo(string lockdata, bool isUnlocked, bool isOwned, MoneyType costType, int cost)
    {
        // The price is stored even for locked or owned cars, so Purchase always reads the last
        // price shown.
        this.cost.Show(costType, cost);
        if (!isUnlocked)
        {
            Locked(ref lockdata);
            return;
        }
        if (isOwned)
        {
            bottomInfo.text = OwnHint;
        }
        // For an unlocked car exactly one of the two is shown: the buy button when not owned, the
        // owned hint when owned.
        buyBtn.gameObject.SetActive(!isOwned);
        bottomInfo.gameObject.SetActive(isOwned);
    }
    public void Locked(ref string info)
    {
        bottomInfo.text = info;
        bottomInfoObj.SetActive(true);
        buyBtn.gameObject.SetActive(false);
    }
    public void Purchased()
    {
        bottomInfo.text = OwnHint;
        buyBtn.gameObject.SetActive(false);
        bottomInfoObj.SetActive(true);
    }
    public void Purchase()
    {
        if (buy != null)
            buy(cost.type, cost.count, purchasedCarID);
    }
    public void ShowProperties(int carID, int curLv, CarLevelData cur, int maxLv, CarLevelData max)
    {
        curLVLabel.text = curLv.ToString();
        maxLvLabel.text = maxLv.ToString();
        maxSpeedBar.UpdateProgress(cur.maxSpeed, max.maxSpeed);
        accBar.UpdateProgress(cur.acc, max.acc);
        turnBar.UpdateProgress(cur.cornerSpeed, max.cornerSpeed);
        purchasedCarID = carID;
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The car upgrade screen: the showroom switches among the owned cars; the shown car's level, stats
/// and the coins for its next level (Car.Enhances[level]); Upgrade pays them and raises the level.
/// The car shown last is saved as the selected car.
/// </summary>
public class UICarUpgrade : UIBase
{
    private const string MaxLevelText = "已满级";
    private const string NoCoinsText = "金币不足!";
    private const string UpgradedFormat = "{0}升到{1}级!";

    public SwitcherLayout layout;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel speedLabel;
    public UILabel accLabel;
    public UILabel cornerLabel;
    public UILabel costLabel;
    public UIButton upgradeBtn;

    private CarSwitch switcher;
    private CarDataLoader loader;
    private int[] cars = new int[0];
    private int curCar = -1;

    public int lastCar
    {
        get
        {
            int index = Array.IndexOf(cars, Save.GetCarData().selected);
            return index < 0 ? 0 : index;
        }
    }

    public override void OnLoad()
    {
        base.OnLoad();
        switcher = CarSwitch.instance;
        loader = CarDataLoader.instance;
        EventDelegate.Add(upgradeBtn.onClick, Upgrade);
    }

    public void SetCars()
    {
        CarSave save = Save.GetCarData();
        List<int> owned = new List<int>();
        foreach (var item in CarDataLoader.instance.table)
        {
            if (save.IsOwn(item.Key))
            {
                owned.Add(item.Key);
            }
        }
        cars = owned.ToArray();
        CarSwitch.instance.SetCars(cars);
    }

    public void SaveSelectCar(int carID)
    {
        CarSave save = Save.GetCarData();
        if (save.IsOwn(carID))
        {
            save.selected = carID;
        }
    }

    public override void OnShow()
    {
        base.OnShow();
        SetCars();
        layout.Set(switcher);
        switcher.to += switcher_to;
        UI3D.instance.Change(HallType.Warehouse);
    }

    void OnEnable()
    {
        switcher.Show(lastCar);
        RobotZoom.instance.InBuyAndUpgrade();
    }

    public override void OnHide()
    {
        base.OnHide();
        SaveSelectCar(curCar);
        switcher.to -= switcher_to;
        switcher.Stop();
    }

    void switcher_to(int carID)
    {
        curCar = carID;
        ShowCar();
    }

    private void ShowCar()
    {
        Car car = loader.GetTable(curCar);
        Own own = Save.GetCarData().FindOwn(curCar);
        if (car == null || own == null)
        {
            return;
        }
        CarLevelData data = loader.GetCarLevelData(curCar, own.lv);
        nameLabel.text = car.Name;
        levelLabel.text = own.lv + "/" + loader.GetMaxLevel(curCar);
        speedLabel.text = data.maxSpeed.ToString();
        accLabel.text = data.acc.ToString();
        cornerLabel.text = data.cornerSpeed.ToString();
        costLabel.text = IsMax(car, own) ? MaxLevelText : car.Enhances[own.lv].ToString();
    }

    private static bool IsMax(Car car, Own own)
    {
        return own.lv >= car.Enhances.Length;
    }

    private void Upgrade()
    {
        Car car = loader.GetTable(curCar);
        Own own = Save.GetCarData().FindOwn(curCar);
        if (car == null || own == null)
        {
            return;
        }
        if (IsMax(car, own))
        {
            UINotify.Show(MaxLevelText);
            return;
        }
        bool paid;
        Save.GetPackData().Cost(MoneyType.Coin, car.Enhances[own.lv], out paid);
        if (!paid)
        {
            UINotify.Show(NoCoinsText);
            return;
        }
        own.lv++;
        ShowCar();
        UINotify.Show(string.Format(UpgradedFormat, car.Name, own.lv));
    }
}

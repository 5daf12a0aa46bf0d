using System;
using System.Collections.Generic;

/// <summary>
/// The car upgrade screen: the owned cars in the showroom, the shown car's level, stats and the
/// coins for its next level (Car.Enhances[level]); Upgrade pays them and raises the level.
/// </summary>
public class UICarUpgrade : UIBase
{
    private const string MaxLevelText = "已满级";

    public SwitcherLayout layout;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel speedLabel;
    public UILabel accLabel;
    public UILabel cornerLabel;
    public UILabel costLabel;
    public UIButton upgradeBtn;

    private int[] cars = new int[0];
    private int curCar = -1;

    public int lastCar
    {
        get { return Math.Max(0, Array.IndexOf(cars, Save.GetCarData().selected)); }
    }

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(upgradeBtn.onClick, Upgrade);
    }

    public void SetCars()
    {
        List<int> owned = new List<int>();
        foreach (int id in CarDataLoader.instance.table.Keys)
        {
            if (Save.GetCarData().IsOwn(id))
            {
                owned.Add(id);
            }
        }
        cars = owned.ToArray();
        CarSwitch.instance.SetCars(cars);
    }

    public void SaveSelectCar(int carID)
    {
        if (Save.GetCarData().IsOwn(carID))
        {
            Save.GetCarData().selected = carID;
        }
    }

    public override void OnShow()
    {
        base.OnShow();
        SetCars();
        layout.Set(CarSwitch.instance);
        CarSwitch.instance.to += ShowCar;
        UI3D.instance.Change(HallType.Warehouse);
    }

    void OnEnable()
    {
        CarSwitch.instance.Show(lastCar);
        RobotZoom.instance.InBuyAndUpgrade();
    }

    public override void OnHide()
    {
        base.OnHide();
        SaveSelectCar(curCar);
        CarSwitch.instance.to -= ShowCar;
        CarSwitch.instance.Stop();
    }

    private void ShowCar(int carID)
    {
        curCar = carID;
        Car car = CarDataLoader.instance.GetTable(carID);
        int lv = Save.GetCarData().FindOwn(carID).lv;
        CarLevelData data = CarDataLoader.instance.GetCarLevelData(carID, lv);
        nameLabel.text = car.Name;
        levelLabel.text = lv + "/" + car.Enhances.Length;
        speedLabel.text = data.maxSpeed.ToString();
        accLabel.text = data.acc.ToString();
        cornerLabel.text = data.cornerSpeed.ToString();
        costLabel.text = lv < car.Enhances.Length ? car.Enhances[lv].ToString() : MaxLevelText;
    }

    private void Upgrade()
    {
        Car car = CarDataLoader.instance.GetTable(curCar);
        Own own = Save.GetCarData().FindOwn(curCar);
        if (own.lv >= car.Enhances.Length)
        {
            UINotify.Show(MaxLevelText);
            return;
        }
        bool paid;
        Save.GetPackData().Cost(MoneyType.Coin, car.Enhances[own.lv], out paid);
        if (paid)
        {
            own.lv++;
            ShowCar(curCar);
        }
        UINotify.Show(paid ? car.Name + "升到" + own.lv + "级!" : "金币不足!");
    }
}

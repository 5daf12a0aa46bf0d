/*
 * Lists the owned car IDs from the car table each time the screen shows and hands them to the
 * shared car switcher. While the screen is up, the switcher's to event records the car it lands
 * on. On hide, that car is saved as selected if owned, the handler is removed and the switcher
 * stopped.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The car upgrade screen: the owned cars in the showroom; the car left shown is saved as selected.
/// </summary>
public class UICarUpgrade : UIBase
{
    public SwitcherLayout layout;

    private int[] cars = new int[0];
    private int curCar = -1;

    public int lastCar
    {
        // Gives the saved car's index in cars, or 0 (the first owned car) when it isn't there and
        // IndexOf gives -1; for cars {3, 7, 9} with 7 selected this is 1.
        get { return Math.Max(0, Array.IndexOf(cars, Save.GetCarData().selected)); }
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

    /// <summary>
    /// Show activates the object only after OnShow, so cars is already refilled when lastCar is
    /// read here.
    /// </summary>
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
    }
}

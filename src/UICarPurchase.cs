/*
 * Controls the car shop screen. OnLoad gathers the IDs of cars flagged IsShow into the static cars
 * array. OnEnable gives them to the CarSwitch carousel and shows the last chosen index. Each
 * switch fires switcher_to, which fills the intro, detail and sell panels and works out unlock and
 * ownership. A purchase goes through the in-app store when the car has a store ID, or through Bill
 * otherwise, and both end in Buyed. OnHide saves the carousel index and detaches from the
 * switcher.
 */
using UnityEngine;

public class UICarPurchase : UIBase
{
    /// <summary>
    /// Static, so the chosen index survives between openings of the screen.
    /// </summary>
    static int m_choice = 0;
    /// <summary>
    /// The clamp keeps a valid index, 0 to cars.Length - 1. It also reads cars, so cars
    /// must be set before lastChoice is assigned.
    /// </summary>
    public static int lastChoice
    {
        get
        {
            return m_choice;
        }
        set
        {
            m_choice = UnityEngine.Mathf.Clamp(value, 0, cars.Length - 1);
        }
    }
    public static int[] cars
    {
        get;
        private set;
    }
    public CarSellPart sell;

    CarSwitch switcher;
    UICarIntro intro;
    UICarDetail detail;
    CarDataLoader loader;
    CarSave carSave;
    public SwitcherLayout layout;

    bool isCached = false;
    public override void OnLoad()
    {
        base.OnLoad();
        intro = UIManager.GetUI<UICarIntro>();
        detail = UIManager.GetUI<UICarDetail>();
        loader = CarDataLoader.instance;
        switcher = CarSwitch.instance;
        int count = loader.table.Count;
        BetterList<int> shownIds = new BetterList<int>();
        foreach (var item in loader.table)
        {
            if (item.Value.IsShow)
            {
                shownIds.Add(item.Key);
            }
        }
        // The order follows the table's enumeration order and is the carousel's index order.
        cars = shownIds.ToArray();

        carSave = Save.GetCarData();
        // Subscribed once in OnLoad, so each purchase click calls BuyCar a single time.
        sell.buy += BuyCar;

        Transform goCarUpgrade=transform.Find("GoToCarUpgrade");
        UIButton upgradeButton = goCarUpgrade.GetComponent<UIButton>();
        EventDelegate.Add(upgradeButton.onClick, () =>
        {
            UIChange.instance.ChangeTo("CarUpgrade");
        });
    }
    /// <summary>
    /// A positive InStoreID sends the purchase to the store, with Buyed as its success callback.
    /// Otherwise Bill handles it with the car's bill ID and the car ID. costType and cost are used
    /// only on the Bill path.
    /// </summary>
    private void BuyCar(MoneyType costType, int cost, int carID)
    {
        Car data = loader.GetTable(carID);
        int inStoreID = loader.table[carID].InStoreID;
        #region 可以直接使用InApp购买
        bool isAppISSamller = inStoreID > 0;
        if(isAppISSamller)
        {
            UIManager.GetUI<UIStore>().Item_buy(inStoreID, () => 
                {
                    Buyed(new int[] { carID });
                });
            return;
        }
        #endregion
        int billID = data.BillID;
        Bill.instance.Begin(costType, cost, billID, false, carID);
        return;
    }
    /// <summary>
    /// args[0] is the car ID. The statistics event is sent only when the car's model has a
    /// Statistics row. Ownership is then saved and the panel switches to the owned hint.
    /// </summary>
    public void Buyed(int[] args)
    {
        int carID = args[0];
        int model = loader.table[carID].ModelID;
        Statistics data = CsvTable<Statistics>.GetRow(model);
        if (data!=null)
        {
            UIseLoader.SendTongJi(data.EventKey);
        }
        carSave.Own(carID);
        sell.Purchased();

        Car self = loader.table[carID];
        string arg = self.Name;
        PopNotity.instance.Pop(1, arg);
    }

    public override void OnShow()
    {
        base.OnShow();
        layout.Set(switcher);
        // Added here and removed in OnHide, so each showing has exactly one handler.
        switcher.to += switcher_to;
        UI3D.instance.Change(HallType.Warehouse);
        // While this screen is shown, a successful bill is routed to Buyed. OnHide clears the
        // route.
        Bill.instance.success = Buyed;
    }
    /// <summary>
    /// Slip parts and sell.Load are set up only on the first enable. SetCars must come before Show,
    /// because Show indexes into carIDs.
    /// </summary>
    void OnEnable()
    {
        if (!isCached)
        {
            isCached = true;
            for (int i = 0; i < slipParts.Length; i++)
            {
                slipParts[i].Init();
            }
            sell.Load();
        }
        switcher.begin = SlipEffect.instance.PingPong;
        SlipEffect.instance.Begin(slipParts);
        Tutorial.instance.Enter(this);
        switcher.SetCars(cars);

        switcher.Show(lastChoice);
        RobotZoom.instance.InBuyAndUpgrade();
    }
    void switcher_to(int carID)
    {
        CarLevelData showData;
        Car data = loader.GetTable(carID);
        intro.Show(data.Description);
        detail.Show(data);

        Own own = carSave.FindOwn(carID);
        // Unowned cars show level 1 stats next to the max-level stats.
        int lv = 1;
        if (own != null)
        {
            lv = own.lv;
        }
        showData = loader.GetCarLevelData(carID, lv);
        int maxLv = loader.GetMaxLevel(carID);
        CarLevelData max = loader.GetCarLevelData(carID, maxLv);
        sell.ShowProperties(carID, lv, showData, maxLv, max);

        isUnlock = carSave.unlock.Check(carID);
        if (!isUnlock)
        {
            // A locked car with no unlock condition is unlocked and saved right here.
            bool isNeed = UnlockSearch.instance.car.IsNeedUnlock(carID);
            if (!isNeed)
            {
                carSave.unlock.Now(carID);
                isUnlock = true;
            }
        }
        isOwned = carSave.IsOwn(carID);
        string info = string.Empty;
        if (!isUnlock)
        {
            info = UnlockSearch.instance.car.GetInfo(carID);
        }
        sell.ShowInfo(info, isUnlock, isOwned, (MoneyType)data.CostType, data.Cost);
    }
    public override void OnHide()
    {
        base.OnHide();
        // The setter clamps the index into the range of cars.
        lastChoice = switcher.curCarIndex;
        switcher.to -= switcher_to;
        switcher.Stop();
        Bill.instance.success = null;
        SlipEffect.instance.Stop();
    }
    public SlipData[] slipParts;
    bool isUnlock;
    bool isOwned;


    static EventDelegate.Callback cy;
}

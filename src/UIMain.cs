/*
 * Main screen: shows the car switcher with a status badge for the current car, the login bonus
 * popup, the finished-achievement count and the activity banners, and navigates to other screens
 * by name. OnEnable loads the car save, opens the tutorial or, when not yet rewarded, the login
 * popup, and subscribes switcher_to before showing the last chosen car; OnHide removes that
 * handler, stores the selection and saves the car if owned. OnShow sets up the activities and the
 * badge click only once, guarded by isCached.
 */
using UnityEngine;

class UIMain : UIBase
{
    private const string CarPurchasedLocked = "未解锁买车功能!";
    public SwitcherLayout layout;
    private CarSwitch switcher;

    // 标题栏
    private UITop top;

    private UILogin loginUI;
    private GameObject login;

    private GameObject achieve;

    #region 最终达成成就gameobject
    public UILabel achFValue;
    private GameObject achFObj;
    #endregion
    private bool isCached;

    public UIActivityContainer activities;

    public UISprite statusHint;
    CarSave carSave;
    int car;
    bool isCarLocked;
    bool isOwned;

    public override void OnLoad()
    {
        base.OnLoad();
        achieve = UIManager.GetUI<AchUIMgr>().gameObject;
        achFObj = achFValue.gameObject;
        Camera3DSwitch.instance.ForUI();
        switcher = CarSwitch.instance;
        UI3D.instance.GetOutsides(out switcher.sideL, out switcher.SideR);

        top = UIManager.GetUI<UITop>( );

        SetFinishAchCount(AchDispose.GetFinishAchCount());
        UI3D.instance.Preload(HallType.Warehouse);
        UISettings settings = UIManager.GetUI<UISettings>();
    }

    void switcher_to(int id)//切换车辆
    {
        // A car that fails the unlock check but needs no unlock condition is unlocked in the save
        // on the spot.
        isCarLocked = !carSave.unlock.Check(id);
        if (isCarLocked)
        {
            bool needsUnlock = UnlockSearch.instance.car.IsNeedUnlock(id);
            if (!needsUnlock)
            {
                carSave.unlock.Now(id);
                isCarLocked = false;
            }
        }
        isOwned = carSave.IsOwn(id);
        // The badge shows locked, owned or purchasable; the car id is kept for the click handler
        // and OnHide.
        if (isCarLocked)
        {
            statusHint.spriteName = "IconWeiJieSuo";
        }
        else
        {
            statusHint.spriteName = isOwned ? "IconYongYou" : "IconKeGou";
        }
        car = id;
    }

    void OnEnable()
    {
        carSave = Save.GetCarData();
        bool goingGuide = Tutorial.instance.Enter(this);
        if (!goingGuide)
        {
            // The login popup is cached here only on the non-tutorial path, and ShowLoginBonus
            // uses that cache.
            if (login == null)
            {
                loginUI = UIManager.GetUI<UILogin>();
                login = loginUI.gameObject;
            }

            if (!loginUI.isRewarded)
            {

                WindowPop.instance.PopIn(login);
            }
        }

        switcher.SetCars(UICarPurchase.cars);
        switcher.to += switcher_to;
        switcher.Show(UICarPurchase.lastChoice);
        RobotZoom.instance.InMain();

        // On each enable the label is refreshed with the reward count rather than the finished
        // count used in OnLoad.
        SetFinishAchCount(AchDispose.GetRewardAchCount());
    }

    private void OnClickCarStatus(GameObject status)
    {
        // Locked cars show their unlock info; unowned cars go to the purchase screen if that
        // function is unlocked, else a notice; owned cars do nothing.
        if (isCarLocked)
        {
            string info = UnlockSearch.instance.car.GetInfo(car);
            UINotify.Show(info);
        }
        else if (!isOwned)
        {
            if (FuncLockControl.instance.IsUnlocked(FuncLockType.CarPurchase))
            {
                NaviToBuyCar();
            }
            else
                UINotify.Show(CarPurchasedLocked);
        }

    }

    /// <summary>
    /// 回到主界面时必然调用的方法
    /// </summary>
    public override void OnShow()
    {
        base.OnShow();
        if (!isCached)
        {
            isCached = true;
            activities.OnLoad();
            UIEventListener.Get(statusHint.gameObject).onClick += OnClickCarStatus;
        }

        layout.Set(switcher);
        UI3D.instance.Change(HallType.Warehouse);
        top.EnterMain(true);
    }

    public override void OnHide()
    {
        base.OnHide();
        // Only an owned car is saved as the selected car for upgrades.
        if (Save.GetCarData().IsOwn(car))
        {
            UIManager.GetUI<UICarUpgrade>().SaveSelectCar(car);
        }
        UICarPurchase.lastChoice = switcher.curCarIndex;
        switcher.to -= switcher_to;
        switcher.Stop();
        top.EnterMain(false);
    }

    /// <summary>
    /// 显示登入奖励
    /// </summary>
    public void ShowLoginBonus()
    {
        WindowPop.instance.PopIn(login);
    }

    /// <summary>
    /// 显示成就界面
    /// </summary>
    public void ShowAchieve()
    {
        UIManager.GetUI<AchUIMgr>().Show();
    }

    public void NaviToBuyCar()
    {
        UIChange.instance.ChangeTo("CarPurchase");
    }
    public void NaviToUpgrade()
    {
        UIChange.instance.ChangeTo("CarUpgrade");
    }

    public void NaviToGirlUI()
    {
        UIChange.instance.ChangeTo("Girl");
    }

    public void NaviToStore()
    {
        UIChange.instance.ChangeTo("Store");
    }
    public void NaviToChapters()
    {
        UIChange.instance.ChangeTo("Chapters");
    }

    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="value"></param>
    public void SetFinishAchCount(int value)
    {
        achFValue.text = value.ToString();
        // Hides the parent holding the label when the count is zero.
        achFObj.transform.parent.gameObject.SetActive(value != 0);
    }
}

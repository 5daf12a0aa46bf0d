// Currencies: the CostType of Car, Prop and StoreItem.
public enum MoneyType
{
    Coin = 1,
    Diamond = 2,
    RMB = 3,
}

// Prop.Type and StoreItem.CosumType.
public enum PropType
{
    Common = 1,
    Girl = 2,
    Car = 3,
    Pack = 4,
    Diamond = 5,
    Coin = 6,
}

// MainConfig row ids.
public enum InfoPopType
{
    Help = 1,
    About = 2,
}

public enum HallType
{
    Warehouse = 1,
}

// Settings.operateMode.
public enum OperateMode
{
    Left = 0,
    Right = 1,
}

// A finished race: notPass, or the cups won.
public enum GKRewardLevel
{
    notPass = 0,
    oneCup = 1,
    twoCups = 2,
    threeCups = 3,
}

// After a passed level: the next race in the chapter, or back to the chapter list.
public enum GKType
{
    Race = 0,
    NextLevel = 1,
}

public enum EventKey
{
    OverTake,
    AccountInfo,
}

public enum LogUser
{
    All,
    MIVIVEX,
}

// ActUI.arrowDir.
public enum ArrowDirection
{
    Left = 0,
    Right = 1,
    Top = 2,
    Bottom = 3,
}

// The Animator's "animId".
public enum CgAnimType
{
    transform = 1,
    run = 2,
    transform_car = 3,
}

public enum SlipType
{
    In,
    Out,
    PingPong,
}

// FuncLock row ids.
public enum FuncLockType
{
    CarPurchase = 1,
}

using UnityEngine;

/// <summary>
/// Currencies: Car.CostType, Prop.CostType and StoreItem.CostType hold these values.
/// </summary>
public enum MoneyType
{
    Coin = 1,
    Diamond = 2,
    RMB = 3,
}

/// <summary>
/// Kinds of prop: Prop.Type and StoreItem.CosumType hold these values.
/// </summary>
public enum PropType
{
    Common = 1,
    Girl = 2,
    Car = 3,
    Pack = 4,
    Diamond = 5,
    Coin = 6,
}

/// <summary>
/// Texts that InfoPopControl pops; each value is a MainConfig row id.
/// </summary>
public enum InfoPopType
{
    Help = 1,
    About = 2,
}

/// <summary>
/// Showroom halls that UI3D can show.
/// </summary>
public enum HallType
{
    Warehouse = 1,
}

/// <summary>
/// Hand mode of the race controls; the value is Settings.operateMode (0 left hand, 1 right hand).
/// </summary>
public enum OperateMode
{
    Left = 0,
    Right = 1,
}

/// <summary>
/// Grade of a finished race: notPass, or the number of cups won.
/// </summary>
public enum GKRewardLevel
{
    notPass = 0,
    oneCup = 1,
    twoCups = 2,
    threeCups = 3,
}

/// <summary>
/// What follows a passed level: another race in the chapter, or the next level is elsewhere and the
/// player goes back to the chapter list.
/// </summary>
public enum GKType
{
    Race = 0,
    NextLevel = 1,
}

/// <summary>
/// Events sent through EventManager.
/// </summary>
public enum EventKey
{
    OverTake,
    AccountInfo,
}

/// <summary>
/// Whose log lines these are; ToolLog prefixes them with the name.
/// </summary>
public enum LogUser
{
    All,
    MIVIVEX,
}

/// <summary>
/// Where an arrow points or from which side a widget slides in; ActUI.arrowDir holds the value.
/// </summary>
public enum ArrowDirection
{
    Left = 0,
    Right = 1,
    Top = 2,
    Bottom = 3,
}

/// <summary>
/// Animation clips of the robot form; the value is the Animator's "animId" integer.
/// </summary>
public enum CgAnimType
{
    transform = 1,
    run = 2,
    transform_car = 3,
}

/// <summary>
/// How SlipEffect moves its widgets: in, out, or out and back in.
/// </summary>
public enum SlipType
{
    In,
    Out,
    PingPong,
}

/// <summary>
/// Features that open as the game goes on; the value is a FuncLock row id.
/// </summary>
public enum FuncLockType
{
    CarPurchase = 1,
}

using UnityEngine;

/// <summary>
/// Messages of a known kind through UINotify: kind 1 says a car was bought (arg: its name).
/// </summary>
public class PopNotity
{
    private const int CarBought = 1;
    private const string CarBoughtFormat = "恭喜获得新车:{0}!";

    private static PopNotity mInstance;

    public static PopNotity instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new PopNotity();
            }
            return mInstance;
        }
    }

    public void Pop(int type, string arg)
    {
        switch (type)
        {
            case CarBought:
                UINotify.Show(string.Format(CarBoughtFormat, arg));
                break;
            default:
                UINotify.Show(arg);
                break;
        }
    }
}

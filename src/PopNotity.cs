/// <summary>
/// Messages of a kind through UINotify: kind 1 says a car (arg) was bought.
/// </summary>
public class PopNotity
{
    public static PopNotity instance = new PopNotity();

    public void Pop(int type, string arg)
    {
        UINotify.Show(type == 1 ? "恭喜获得新车:" + arg + "!" : arg);
    }
}

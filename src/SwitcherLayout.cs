/// <summary>
/// The first Set computes the car switcher layout from the two anchor widgets and records it; later
/// calls reapply that recorded layout directly.
/// </summary>
[System.Serializable]
public class SwitcherLayout
{
    public UIWidget relative_L;
    public UIWidget relative_R;
    private bool isRecorded = false;
    UnityEngine.Vector3[] layout;

    public void Set(CarSwitch switcher)
    {
        if (!isRecorded)
        {
            isRecorded = true;
            layout = switcher.FirstSetLayout(relative_L, relative_R);
            return;
        }
        switcher.DirectSetLayout(layout);


    }
}

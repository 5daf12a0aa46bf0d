using UnityEngine;

public class PropertyBar : MonoBehaviour
{
    protected UISprite foreground;
    protected UISprite hint;

    protected bool isMax = false;
    public int pxLength = 130;
    public int full = 1000;
    public virtual void Load()
    {
        foreground = transform.Find("Foreground").GetComponent<UISprite>();
        hint = transform.Find("Increment").GetComponent<UISprite>();
    }
    public void SetHintVisible(bool value)
    {
        hint.gameObject.SetActive(value);
    }
    /// <summary>
    /// Maps a stat value onto the bar width. With full=1000 and pxLength=130, a value of 500 gives
    /// 65 px. Values above full overflow the bar.
    /// </summary>
    protected int logicToPx(int value)
    {
        float factor = (float)value / full;
        return (int)(factor * pxLength);
    }
}
public class CarPropertyBar : PropertyBar
{
    UILabel maxLabel;
    UILabel curLabel;
    public override void Load()
    {
        base.Load();
        maxLabel = transform.Find("Max").GetComponent<UILabel>();
        curLabel = transform.Find("Cur").GetComponent<UILabel>();
    }
    public void UpdateProgress(int cur, int max)
    {
        // The increment hint shows the room left to the maximum level. It is hidden once the
        // current value reaches the maximum.
        isMax = cur >= max;
        maxLabel.text = max.ToString();
        curLabel.text = cur.ToString();
        foreground.width = logicToPx(cur);
        if (!isMax)
        {
            hint.width = logicToPx(max);
        }
        SetHintVisible(!isMax);
    }
}

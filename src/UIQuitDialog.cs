/*
 * Exit popup whose Yes button quits the application through Application.Quit.
 */
using UnityEngine;

/// <summary>
/// 退出弹出框
/// </summary>
public class UIQuitDialog : UIPopup
{
    private static EventDelegate.Callback dn;

    public override void OnLoad()
    {
        base.OnLoad();
        UIButton yesBtn = transform.Find("Yes").GetComponent<UIButton>();
        EventDelegate.Add(yesBtn.onClick, () =>
        {
            Application.Quit();
        });
    }
}

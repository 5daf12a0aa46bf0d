/*
 * Shows the selected girl's head sprite and property labels on a button that opens the "Girl"
 * screen. Load must run first: it caches the head object that Show toggles and hooks the click.
 * Show redraws only when the selected id or its level differs from the pair cached by
 * IsGirlChanged.
 */
using UnityEngine;

public class GirlHeadPart : MonoBehaviour
{
    public UISprite head;
    private GameObject headObj;
    public UILabel[] properties;

    private bool isUnlocked;
    /// <summary>
    /// Both start at -1 so the first Show with a selected girl always counts as a change and draws.
    /// </summary>
    private int id = -1;
    private int lv = -1;
    private string[] texts = new string[3];

    public void Load()
    {
        headObj = head.gameObject;
        UIButton btn = gameObject.GetComponent<UIButton>();
        EventDelegate.Add(btn.onClick, EnterGirlUI);
    }

    public void Show(GirlSave save)
    {
        int girlid = save.selected;
        // A selected id of -1 means no girl: the head is hidden and the labels keep their old
        // text.
        isUnlocked = (girlid != -1);

        headObj.SetActive(isUnlocked);

        if (!isUnlocked)
        {
            return;
        }
        int curLv = save.FindOwn(girlid).lv;
        if (IsGirlChanged(ref girlid, ref curLv))
        {
            Girl girl = CsvTable<Girl>.GetRow(girlid);

            Img icon = CsvTable<Img>.GetRow(girl.GirlHead);
            // With no Img row the previous sprite stays.
            if (icon != null)
            {
                head.spriteName = icon.Name;
            }

            UIManager.GetUI<UIGirl>().Getproperties(girlid, curLv, ref texts);

            // Each label takes the text at the same index in texts, as filled by
            // UIGirl.Getproperties.
            for (int i = 0; i < properties.Length; i++)
            {
                properties[i].text = texts[i];
            }
        }
    }

    bool IsGirlChanged(ref int girlId, ref int curLv)
    {
        bool changed = id != girlId || lv != curLv;
        if (changed)
        {
            id = girlId;
            lv = curLv;
        }
        return changed;
    }

    void EnterGirlUI()
    {
        UIChange.instance.ChangeTo("Girl");
    }
}

/*
 * Builds a vertical, wrapping list of activity banners from the JSON config, keeping only those
 * whose store item UIStore reports present; clicking a banner starts a store purchase. OnLoad must
 * run first: it caches the panel, scroll view, spring and wrap content, and creates the clock that
 * Update reads. Banners of non-consumable items are removed after a successful purchase. Drags
 * snap to the nearest banner, and with more than one banner the list rolls one item every
 * autoRollDuration seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

public class ActivityData
{
    /// <summary>
    /// imgID and storeID come from the JSON; pic is the instantiated banner, and isNonCosum is
    /// skipped by the JSON reader and filled from the StoreItem table.
    /// </summary>
    public int imgID;
    public int storeID;
    [JsonIgnore]
    public bool isNonCosum;
    public GameObject pic;
}


public class UIActivityContainer : MonoBehaviour
{
    public GameObject activityPrefab;

    private UIScrollView scroll;
    private UIPanel panel;

    /// <summary>
    /// 在监视器显示的最多数量
    /// </summary>
    private const int MaxAtScreen = 3;
    /// <summary>
    /// CheckRollEnable turns off auto rolling and dragging when this many banners or fewer remain.
    /// </summary>
    private const int RollDisableCount = 1;

    private UIWrapContent wrapContent;

    public GameObject group;
    private bool isCached;
    private SpringPanel sp;
    private int cur;
    private Clock clock;
    public float autoRollDuration = 3f;
    private bool isSameOne = true;
    private bool isRollEnable = true;
    private float warpY;
    private Vector3 faPos;

    private List<ActivityData> datas;

    public UISprite back;

    /// <summary>
    /// isDel marks that the pending purchase in buying succeeded for a non-consumable item; the
    /// spring's finish handler then removes that banner.
    /// </summary>
    bool isDel;
    ActivityData buying;

    /// <summary>
    /// 在首界面班加载
    /// </summary>
    public void OnLoad()
    {
        UIManager.GetUI<UIStore>().dealSuccess += UIActivityContainer_deal;
        AddActivities();
        warpY = wrapContent.transform.localPosition.y;
        clock = new Clock();
        ModifyClipRegion();
        CheckRollEnable();
    }

    /// <summary>
    /// 移除单个活动图
    /// </summary>
    /// <param name="activity"></param>
    private void RemoveActivity(ActivityData activity)
    {
        GameObject pic = activity.pic;
        pic.SetActive(false);
        // Scrolls the panel back to the top before removing, so the remaining banners line up from
        // zero.
        Vector3 pos = panel.transform.localPosition;
        pos.y = 0;
        panel.transform.localPosition = pos;
        panel.clipOffset = Vector2.zero;
        wrapContent.Remove(pic);
        ModifyClipRegion();
        datas.Remove(activity);
        CheckRollEnable();
    }

    /// <summary>
    /// 修改边框大小
    /// </summary>
    private void ModifyClipRegion()
    {
        int count = wrapContent.mChildren.size;
        // Shrinks the background only below three banners, e.g. 2 banners with itemSize 200 give a
        // height of 400; otherwise the height is left unchanged.
        if (count < MaxAtScreen)
        {
            back.height = count * wrapContent.itemSize;
        }
    }

    private void CheckRollEnable()
    {
        if (datas.Count <= RollDisableCount)
        {
            isRollEnable = false;
            // Once disabled, nothing in this class turns rolling back on.
            scroll.enabled = false;
        }
    }

    private void AddActivities()
    {
        if (!isCached)
        {
            panel = NGUITools.FindInParents<UIPanel>(group);
            // Any clip movement clears the clock, so the auto-roll wait restarts after each drag
            // or spring move.
            panel.onClipMove += (UIPanel p) =>
            {
                clock.Clear();
            };
            scroll = panel.GetComponent<UIScrollView>();
            scroll.onDragFinished += OnDragFinished;
            sp = panel.GetComponent<SpringPanel>();
            sp.onFinished += () =>
            {
                // Deferred removal: the bought banner is removed only once the spring settles.
                if (isDel)
                {
                    isDel = false;
                    RemoveActivity(buying);
                    buying = null;
                }
                if (sp.enabled)
                {
                    return;
                }
            };
            wrapContent = group.GetComponent<UIWrapContent>();
        }
        datas = new List<ActivityData>(5);

        ActivityData[] activities = JsonManager.StringToObject<ActivityData[]>(Config.HuoDongJason);
        int count = activities.Length;

        bool present = true;
        int storeID = -1;

        for (int i = 0; i < count; i++)
        {
            storeID = activities[i].storeID;
            // Activities whose store item is not present get no banner and no data entry.
            present = UIStore.CheckPresent(storeID);


            if (!present)
            {
                continue;
            }

            GameObject child = NGUITools.AddChild(group, activityPrefab);
            string imgName = CsvTable<Img>.GetRow(activities[i].imgID).Name;

            activities[i].pic = child;
            child.name = imgName;
            child.GetComponent<UISprite>().spriteName = imgName;
            UIButton btn = child.GetComponent<UIButton>();
            btn.normalSprite = imgName;
            EventDelegate.Add(btn.onClick, OnClick);
            // Copied per banner so the deal handler can tell which purchases remove it.
            activities[i].isNonCosum = CsvTable<StoreItem>.GetRow(storeID).IsNonCosum;
            datas.Add(activities[i]);
        }
        wrapContent.SortBasedOnScrollMovement();
    }

    //购买处理
    void UIActivityContainer_deal(bool success, int id)
    {
        // A success with no banner purchase pending came from somewhere else: banners of
        // non-consumable items with that store id are removed.
        if (buying == null && success)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                if (datas[i].storeID == id&&datas[i].isNonCosum)
                {
                    RemoveActivity(datas[i]);
                }
            }
            return;
        }
        if (success)
        {
            // A success for a different id leaves the pending purchase in place.
            if (buying.storeID == id)
            {
                // Non-consumables keep buying set until the spring finish removes the banner;
                // consumables just clear it.
                bool isNoCosum = CsvTable<StoreItem>.GetRow(id).IsNonCosum;
                if (isNoCosum)
                {
                    isDel = true;
                }
                else
                {
                    buying = null;
                }
            }
        }
        else
        {
            // Any failure clears the pending purchase so another banner can be clicked.
            buying = null;
        }
    }

    void OnClick()
    {
        GameObject click = UIButton.current.gameObject;
        for (int i = 0; i < datas.Count; i++)
        {
            // Only one purchase may be pending; clicks while buying is set do nothing.
            if (buying == null)
                if (datas[i].pic == click)
                {
                    buying = datas[i];
                    UIManager.GetUI<UIStore>().Item_buy(buying.storeID);
                }
        }
    }

    void OnDragFinished()
    {
        // Ignores drags that end while the spring is still moving.
        if (sp.enabled)
        {
            return;
        }

        int pivot = 0;
        // Picks the banner nearest the clip offset, measured as child y minus clipOffset y; only
        // distances under itemSize count, else banner 0 is used. E.g. itemSize 200, clipOffset y
        // -150, children at 0 and -200 give 150 and 50, so pivot is 1.
        float minOffset = wrapContent.itemSize;
        for (int i = 0; i < wrapContent.mChildren.size; i++)
        {
            float y = wrapContent.mChildren[i].localPosition.y;
            y -= panel.clipOffset.y;
            y = Mathf.Abs(y);
            if (y < minOffset)
            {
                minOffset = y;
                pivot = i;
            }
            else
            {
                continue;
            }
        }

        float pivotY = wrapContent.mChildren[pivot].localPosition.y;

        // Continuing the example, offset is -200 + 150 = -50, so the spring target moves the panel
        // 50 up to bring the pivot banner into place.
        float offset = pivotY - panel.clipOffset.y;
        // 得到的是真正 content 的位置
        Vector3 pos = panel.transform.localPosition - offset * Vector3.up;

        isSameOne = (cur == pivot);

        if (!isSameOne)
        {
            cur = pivot;
        }

        sp.target = pos;
        sp.enabled = true;
    }

    void Update()
    {
        if (isRollEnable&& clock.isDone(ref autoRollDuration))
        {
            int offset = wrapContent.itemSize;
            Vector3 pos = panel.transform.localPosition;
            // Targets the next multiple of itemSize above the current y using integer division,
            // e.g. y 410 with itemSize 200 gives 410 / 200 + 1 = 3, so the target is 600.
            int howMuch = (int)(pos.y) / offset + 1;

            pos.y = howMuch * offset;
            sp.target = pos;
            sp.enabled = true;
        }
    }

    public void Reset()
    {
        // Returns the list to its top position.
        panel.clipOffset = Vector2.zero;
        panel.transform.localPosition = Vector3.zero;
    }
}

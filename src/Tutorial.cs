/*
 * Drives step-by-step tutorial guidance over a named UI. Enter records the UI and asks
 * StoryManager whether a story starts. OnBegin greys out every button and collider in that UI, and
 * the top bar if it is showing. OnShow places the arrow and tip on each step's target. If that
 * target is an active clickable, its click is hooked to NextHint; otherwise the next left mouse
 * press anywhere advances. NextHint unhooks and reports the step finished, and OnFinished for the
 * matching story restores input and clears state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial : MonoBehaviour {
  public static Tutorial instance = null;

  public enum BtnType {
    NguiBtn,
    NguiListener
  }

  public class BtnListener {
    public bool isBtn {
      get;
      private set;
    }

    public UIButton button;
    public UIEventListener listener;

    /// <summary>
    /// UIButton is preferred, and UIEventListener is looked up only when there is none. The out
    /// value and the isBtn property hold the same result.
    /// </summary>
    public void CheckBtn(UIWidget widget, out bool isBtn) {
      button = null;
      listener = null;
      isBtn = false; //默认true会加载新手

      button = widget.GetComponent<UIButton>();
      isBtn = button != null;
      if (!isBtn) {
        listener = widget.GetComponent<UIEventListener>();
        isBtn = listener != null;
      }
      // The collider is cached for either kind, because Order and JustClickedOnce toggle it.
      col = widget.collider;

      this.isBtn = isBtn;
    }

    Collider col;

    EventDelegate.Callback bindAction;

    /// <summary>
    /// The callback is kept so Disorder can remove exactly the delegate that was added. Each Order
    /// should be paired with a Disorder before the next one.
    /// </summary>
    public void Order(EventDelegate.Callback nextHint) {
      bindAction = nextHint;
      col.enabled = true; //可能之前被关闭了
      if (button != null) {
        button.SetState(UIButtonColor.State.Normal, false);
        EventDelegate.Add(button.onClick, bindAction);
      }
      if (listener != null) {
        listener.onPress += OnPress_Listened;
      }
    }

    /// <summary>
    /// The press value is ignored, so the callback runs for press down and press up alike.
    /// </summary>
    void OnPress_Listened(GameObject obj, bool value) {
      bindAction();
    }

    public void Disorder() {
      if (button != null) {
        EventDelegate.Remove(button.onClick, bindAction);
      }
      if (listener != null) {
        listener.onPress -= OnPress_Listened;
      }
    }

    public void JustClickedOnce() {
      col.enabled = false;
      if (button != null) {
        button.SetState(UIButtonColor.State.Disabled, false);
      }
    }
  }

  public class BtnsFocus {
    /// <summary>
    /// These are static, so every BtnsFocus instance shares one collected set.
    /// </summary>
    static UIButton[] btns = null;
    static Collider[] cols;

    public void Collect(GameObject ui) {
      btns = ui.GetComponentsInChildren<UIButton>(true);
      cols = ui.GetComponentsInChildren<Collider>(true);
    }

    /// <summary>
    /// Restoring sets Normal only on buttons whose component is enabled; colliders are all toggled.
    /// </summary>
    public void Focus(bool value) {
      if (btns != null) {
        for (int i = 0; i < btns.Length; i++) {
          if (!value) {
            btns[i].SetState(UIButtonColor.State.Disabled, false);
          }
          else {
            if (btns[i].enabled) {
              btns[i].SetState(UIButtonColor.State.Normal, false);
            }
          }
        }
      }

      if (cols != null) {
        for (int i = 0; i < cols.Length; i++) {
          cols[i].enabled = value;
        }
      }
    }

    public void Clear() {
      btns = null;
      cols = null;
    }
  }

  void Awake() {
    instance = this;
    listener = new BtnListener();
    focus = new BtnsFocus();
  }

  Transform uiTrans;
  bool isEnable = false;
  bool waitClick = false;

  public ArrowHint aHint;

  ActUI cur;
  String uiName;

  int whichStory = -1;

  UITip m_UITip;

  #region 新手UI冷却相关 注意：要清楚新手和滑动切换结算奖励的区别

  public static Action<String, bool> cold;

  #endregion 新手UI冷却相关 注意：要清楚新手和滑动切换结算奖励的区别

  #region 新手引导按钮管理

  public bool Enter(UIBase ui) {
    var name = ui.GetType().Name;
    ToolLog.Log(LogUser.MIVIVEX, new object[] { "准备进入教程: " + name });
    return Enter(name);
  }

  /// <summary>
  /// Entering UIMain also shows the achievement UI, whatever StoryManager returns.
  /// </summary>
  public bool Enter(String ui) {
    uiName = ui;

    var result = StoryManager.NoticeUIShow(ui);
    if ("UIMain".Equals(ui)) {
      AchDispose.ShowAchUI();
    }
    return result;
  }

  BtnListener listener;

  public void EnableUI(bool value) {
    focus.Focus(value);
  }

  /// <summary>
  /// The button is unhooked and, for one-shot steps, disabled before the step is reported finished.
  /// </summary>
  void NextHint() {
    if (listener.isBtn) {
      listener.Disorder(); //提前释放，因为右边动画可能逻辑：按钮从有效变成无效；这里如果GUI第一次点击就重新打开界面就会造成无限循环
      if (cur.isClickedOnce) {
        listener.JustClickedOnce();
      }
    }

    aHint.isVisible = false;
    if (m_UITip != null) {
      m_UITip.SetContentActive(false);
    }

    StoryManager.FinishAction(cur.storyId, cur.actionIndex, 0);
  }

  private bool isTopInUI = false;

  #endregion 新手引导按钮管理

  #region 全局按钮无响应处理相关

  void EnableClick(UIBase ui, bool value) {
    var colliders = ui.gameObject.GetComponentsInChildren<Collider>(true);
    for (int i = 0; i < colliders.Length; i++) {
      colliders[i].enabled = value;
    }
  }

  BtnsFocus focus;

  #endregion 全局按钮无响应处理相关

  /// <summary>
  /// Setup runs only on the first OnBegin until OnFinished clears isEnable. It relies on Enter
  /// having set uiName to a loaded UI. Input is disabled again on every call.
  /// </summary>
  public void OnBegin(int beginStoryID) {
    whichStory = beginStoryID;
    if (!isEnable) {
      isEnable = true;
      isTopInUI = UIChange.top.InShowing();
      if (isTopInUI) {
        UIFocus.instance.On(UIChange.top, false);
      }

      #region 全局按钮无响应处理相关

      uiTrans = UIManager.GetUIObject(uiName).gameObject.transform;
      focus.Collect(uiTrans.gameObject);

      #endregion 全局按钮无响应处理相关

      waitClick = false;

      if (cold != null) {
        cold(uiName, true);
      }
    }
    EnableUI(false);
  }

  public void OnShow(ActUI data) {
    aHint.isVisible = true;

    //头部箭头必须小箭头新手
    if (data.path.Contains("@back")) {
      var top = UIChange.top.transform;
      data.path = "Normal/Btn_Back";
      if (topBack == null) {
        topBack = top.FindChild(data.path);
        var btn = topBack.GetComponent<UIButton>();
        btn.SetState(UIButtonColor.State.Normal, false);
      }
      topBack.collider.enabled = true;

      aHint.Set(top, data);
    }
    else {
      aHint.Set(uiTrans, data);
    }

    m_UITip = new UITip(this.transform, data.msg, data.arrowDir);
    cur = data;

    // A target whose object is inactive is never hooked, so hasBtn stays false.
    var isActive = aHint.widget.gameObject.activeSelf;

    var hasBtn = false;
    if (isActive) {
      listener.CheckBtn(aHint.widget, out hasBtn);
    }
    //验证一下在新手指导的时候按钮是否被激活

    if (hasBtn && data.isClickEnable) {
      listener.Order(NextHint);
    }
    else {
      waitClick = true;
    }
  }

  #region 隐藏新手UI一些无关紧要的东西

  public void HideWidgets(List<String> paths) {
    // Paths that are not found under the UI root are skipped.
    for (int i = paths.Count, j = 0; j < i; j++) {
      var ob = uiTrans.FindChild(paths[j]);
      if (ob != null) {
        ob.gameObject.SetActive(false);
      }
    }
  }

  #endregion 隐藏新手UI一些无关紧要的东西

  #region 让一些按钮可以点击，通过这些按钮可以切换

  /// <summary>
  /// Only the UIButton component is re-enabled; the collider state set by focus is left unchanged.
  /// </summary>
  public void SetEnableBtns(List<String> paths) {
    for (int i = paths.Count, j = 0; j < i; j++) {
      var ob = uiTrans.FindChild(paths[j]);
      if (ob != null) {
        var btn = ob.GetComponent<UIButton>();
        if (btn != null) {
          btn.enabled = true;
        }
      }
    }
  }

  #endregion 让一些按钮可以点击，通过这些按钮可以切换

  /// <summary>
  /// Only the story recorded by OnBegin clears state. The top bar is refocused on any call if it
  /// was showing when the tutorial began.
  /// </summary>
  public void OnFinished(int endStoryID) {
    if (whichStory == endStoryID) {
      whichStory = -1;
      EnableUI(true); //每个教程结束的时候不能lose掉焦点
      #region 全局按钮无响应处理相关

      focus.Clear();

      #endregion 全局按钮无响应处理相关

      if (cold != null) {
        cold(uiName, false);
      }

      aHint.isVisible = false;
      isEnable = false;
      uiTrans = null;
      cur = null;
    }

    if (isTopInUI) {
      UIFocus.instance.On(UIChange.top, true);
      if (topBack != null) topBack.GetComponent<UIButton>().enabled = true;
    }
  }

  Transform topBack;

  void LateUpdate() {
    if (isEnable && waitClick && Input.GetMouseButtonDown(0)) {
      waitClick = false;
      NextHint();
    }
  }

  public bool isIn(String uiName) {
    return this.uiName == uiName;
  }
}

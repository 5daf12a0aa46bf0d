/*
 * Greys out or restores every UIButton under a UI and toggles each collider, keyed by UI name. The
 * list is gathered the first time On sees a name and reused afterwards, so buttons added later are
 * not covered. Remove drops one button from an existing list.
 */
using System.Collections.Generic;
using UnityEngine;

public class BtnFocus {
  public UIButton btn;
  public Collider col;

  public BtnFocus(UIButton btn) {
    this.btn = btn;
    col = btn.collider;
  }

  public void On(bool value) {
    btn.SetState(value ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, false);
    col.enabled = value;
  }
}

public class UIFocus {
  static UIFocus m_instance = new UIFocus();

  public static UIFocus instance {
    get {
      return m_instance;
    }
  }

  Dictionary<string, List<BtnFocus>> buttonsByUI;

  UIFocus() {
    buttonsByUI = new Dictionary<string, List<BtnFocus>>();
  }

  void Record(UIBase ui) {
    var foci = new List<BtnFocus>();
    var btns = ui.GetComponentsInChildren<UIButton>(true);
    for (int i = 0; i < btns.Length; i++) {
      foci.Add(new BtnFocus(btns[i]));
    }
    // Dictionary.Add throws on a duplicate name, which On avoids by checking ContainsKey first.
    buttonsByUI.Add(ui.name, foci);
  }

  public void On(UIBase ui, bool value) {
    if (!buttonsByUI.ContainsKey(ui.name)) {
      Record(ui);
    }

    var foci = buttonsByUI[ui.name];
    for (int i = 0; i < foci.Count; i++) {
      foci[i].On(value);
    }
  }

  public void Remove(UIBase ui, UIButton btn) {
    if (!buttonsByUI.ContainsKey(ui.name)) {
      return;
    }

    var foci = buttonsByUI[ui.name];
    // If no button matches, Find returns null and nothing is removed.
    foci.Remove(foci.Find((BtnFocus one) => { return one.btn == btn; }));
  }
}

/*
 * Slides a set of UI transforms by a fraction of each one's px distance, driven by one eased 0→1
 * tween. Begin hands over the SlipData array, and SlipIn or PingPong sets the state. Update then
 * advances or rewinds the elapsed time each frame and pushes the eased value into every SlipData.
 * A ping-pong runs in, calls reflesh at the far end, then runs back out. The end event fires
 * whenever sliding out reaches zero.
 */
using Holoville.HOTween;
using System;
using UnityEngine;

[Serializable]
public class SlipData {

  public Transform ui;
  public String uiName;
  public ArrowDirection direction;

  Vector3 start;

  public float px = 100f;

  /// <summary>
  /// The transform is looked up by name only when none is assigned. start records the rest
  /// position, which Update offsets from and Reset restores, so Init must run first.
  /// </summary>
  public void Init() {
    if (ui == null) {
      if (String.IsNullOrEmpty(uiName)) {
        ToolLog.Log(LogUser.MIVIVEX, new object[] { "滑动切换动画没有指定对象" });
      }
      else {
        ui = UIManager.GetUIObject(uiName).transform;
      }
    }
    start = ui.localPosition;
  }

  /// <summary>
  /// For example, Left with progress 0.5 and px 100 puts ui 50 units left of start.
  /// </summary>
  public void Update(ref float progress) {
    switch (direction) {
      case ArrowDirection.Left:
        ui.localPosition = start - Vector3.right * progress * px;
        break;

      case ArrowDirection.Right:
        ui.localPosition = start + Vector3.right * progress * px;
        break;

      case ArrowDirection.Top:
        ui.localPosition = start + Vector3.up * progress * px;
        break;

      case ArrowDirection.Bottom:
        ui.localPosition = start - Vector3.up * progress * px;
        break;

      default:
        break;
    }
  }

  public void Reset() {
    ui.localPosition = start;
  }
}

public class SlipEffect : MonoBehaviour {
  public static SlipEffect instance = null;

  enum SlipState {
    None,
    In,
    Out,
  }

  TweenVar anim;

  public float duration {
    set {
      // Non-positive durations become 0.1 seconds.
      if (value <= 0f) {
        value = 0.1f;
      }
      anim.duration = value;
    }
  }

  public EaseType ease {
    set {
      anim.easeType = value;
    }
  }

  void Awake() {
    instance = this;
    // The tween runs from 0 to 1, and the duration setter below replaces its zero duration with
    // 0.18.
    anim = new TweenVar(0f, 1f, 0f);
    anim.easeType = EaseType.EaseOutQuad;
    duration = 0.18f;
  }

  SlipData[] datas;

  public void Begin(SlipData[] datas) {
    this.datas = datas;
    reflesh = null;
  }

  public Action reflesh;

  public void Begin(SlipData[] datas, Action reflesh) {
    this.datas = datas;
    this.reflesh = reflesh;
  }

  public Action end;

  SlipType type;

  /// <summary>
  /// Passing false starts a slide-out only after a plain slide-in. A false after PingPong, or
  /// before any slide-in, is ignored.
  /// </summary>
  public void SlipIn(bool value) {
    if (value) {
      type = SlipType.In;
      state = SlipState.In;
    }
    else {
      if (type == SlipType.In) {
        type = SlipType.Out;
        state = SlipState.Out;
      }
    }
  }

  public void PingPong() {
    state = SlipState.In;
    type = SlipType.PingPong;
  }

  float past = 0f;
  float t = 0f;

  SlipState state = SlipState.None;

  void Update() {
    switch (state) {
      case SlipState.In:
        Animing(1);
        // Reaching the end of a ping-pong flips to Out and calls reflesh at the moment the content
        // is fully slid.
        if (t >= 1f) {
          if (type == SlipType.In) {
            state = SlipState.None;
          }
          else if (type == SlipType.PingPong) {
            state = SlipState.Out;
            if (reflesh != null) {
              reflesh();
            }
          }
        }
        break;

      case SlipState.Out:
        Animing(-1);
        // end fires on every return to zero, whatever the type.
        if (t <= 0) {
          if (type == SlipType.Out || type == SlipType.PingPong) {
            state = SlipState.None;
          }

          if (end != null) {
            end();
          }
        }
        break;

      default:
        break;
    }
  }

  /// <summary>
  /// Rewinds time, drops reflesh and snaps every transform back to start. It needs Begin to have
  /// set datas first.
  /// </summary>
  public void Stop() {
    past = 0;
    t = 0;
    state = SlipState.None;
    reflesh = null;

    for (int i = 0; i < datas.Length; i++) {
      datas[i].Reset();
    }
  }

  void Animing(int dir) {
    // A dir of +1 advances elapsed time and -1 rewinds it, both by RealTime.deltaTime.
    past += dir * RealTime.deltaTime;
    t = anim.Update(past);
    for (int i = 0; i < datas.Length; i++) {
      datas[i].Update(ref t);
    }
  }
}

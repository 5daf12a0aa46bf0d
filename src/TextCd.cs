/*
 * Counts a label down in whole seconds. During each second the label fades out and scales from the
 * source to the destination scale over a one-second eased tween. At zero it hides and raises
 * finished. This is not a MonoBehaviour, so the owner must call Update every frame.
 */
using Holoville.HOTween;
using System;
using UnityEngine;

public class TextCd {
  UILabel label;

  Vector3 srcScale;
  Vector3 desScale;
  Transform trans;

  TweenVar anim;

  public EaseType ease {
    set {
      anim.easeType = value;
    }
  }

  public TextCd(UILabel label, Vector3 src, Vector3 des) {
    this.label = label;
    srcScale = src;
    trans = label.transform;
    trans.localScale = src;

    anim = new TweenVar(0f, 1f, 1f);
    anim.easeType = EaseType.EaseInSine;

    desScale = des;
  }

  public event Action finished;

  /// <summary>
  /// Play is ignored while a countdown is running. A paused countdown can be restarted by it,
  /// though, because pausing clears enabled.
  /// </summary>
  public void Play(int secs) {
    if (!enabled) {
      last = sec = secs;
      label.text = secs.ToString();
      trans.localScale = srcScale;
      SetVisible(true);
      past = 0f;
    }
  }

  public void Pause(bool value) {
    enabled = !value;
  }

  float past = 0f;
  float factor;
  float sec;
  float last;

  bool enabled = false;

  public void Update() {
    if (enabled) {
      sec -= RealTime.deltaTime;
      past += RealTime.deltaTime;
      factor = anim.Update(past);
      label.alpha = 1f - factor;
      trans.localScale = Vector3.Lerp(srcScale, desScale, factor);

      // Trace for Play(3): after one second sec is 2, so (int)2.5 gives 2 and the label shows 2.
      // Once a second yields 0, the countdown stops and finished fires.
      if (last - sec >= 1f) {
        //整数位置滞后一秒进行文本更改
        var wholeSecs = (int)(sec + 0.5f);
        last = wholeSecs;
        // Resetting past restarts the fade and scale for the new number.
        past = 0f;
        if (wholeSecs < 1) {
          Stop();
          if (finished != null) {
            finished();
          }
        }
        else {
          label.text = wholeSecs.ToString();
        }
      }
    }
  }

  public void Stop() {
    SetVisible(false);
  }

  void SetVisible(bool value) {
    enabled = value;
    trans.gameObject.SetActive(value);
  }
}

/*
 * Places a left and a right widget horizontally, between two anchor widgets or the screen edges.
 * Load caches their transforms and must run before SetRelative.
 */
using UnityEngine;

public class SwitchBtnLayout : MonoBehaviour {
  public UIWidget left;
  public UIWidget right;

  [HideInInspector]
  public Transform leftTrans;
  [HideInInspector]
  public Transform rightTrans;

  public GameObject group;

  public bool isVisible {
    set {
      group.SetActive(value);
    }
  }

  public void Load() {
    leftTrans = left.transform;
    rightTrans = right.transform;
  }

  void SetPos(float l, float r) {
    leftTrans.localPosition = new Vector3(l, 0f, 0f);
    rightTrans.localPosition = new Vector3(r, 0f, 0f);
  }

  /// <summary>
  /// A null anchor falls back to half the active width, so a width of 1280 puts left at -640 and
  /// right at 640. A non-null anchor with any other pivot leaves that side at 0.
  /// </summary>
  public void SetRelative(UIWidget leftAnchor, UIWidget rightAnchor) {
    float l = 0f, r = 0f;
    int width = UIManager.activeWidth;

    if (leftAnchor == null) {
      l = -width / 2;
    }
    else {
      if (leftAnchor.pivot == UIWidget.Pivot.Left || leftAnchor.pivot == UIWidget.Pivot.BottomLeft) {
        // For a left-pivoted anchor, its right edge is its x plus its width.
        l = leftAnchor.transform.localPosition.x + leftAnchor.width;
      }
    }

    if (rightAnchor == null) {
      r = width / 2;
    }
    else {
      if (rightAnchor.pivot == UIWidget.Pivot.Right || rightAnchor.pivot == UIWidget.Pivot.TopRight) {
        // For a right-pivoted anchor, its left edge is its x minus its width.
        r = rightAnchor.transform.localPosition.x - rightAnchor.width;
      }
    }

    SetPos(l, r);
  }
}

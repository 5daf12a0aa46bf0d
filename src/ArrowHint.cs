/*
 * Places a guide arrow sprite beside a target widget that is found by path under a given UI root,
 * then rotates it with the Inspector-configured kinds table. Awake caches the sprite's object,
 * transform and width, so Set must run after it. Set keeps the located widget in the public widget
 * field, and callers read it from there after each call.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowKind {
  public ArrowDirection dir;
  public Vector3 euler = Vector3.zero;
}

public class ArrowHint : MonoBehaviour {
  public UISprite arrow;
  GameObject arrowObj;
  Transform arrowTrans;
  Vector2 arrowOffset;
  int arrowWidth;

  [HideInInspector]
  public UIWidget widget;
  public ArrowKind[] kinds;
  public ArrowDirection curDir = ArrowDirection.Right;

  void Awake() {
    arrowObj = arrow.gameObject;
    arrowTrans = arrowObj.transform;
    arrowWidth = arrow.width;
  }

  /// <summary>
  /// Adds up localPosition from this transform to the root and ignores rotation and scale. The sum
  /// therefore matches a pixel position only while ancestors are unrotated and unit-scaled.
  /// </summary>
  Vector3 GetPxPos(Transform t) {
    Vector3 pxPos = Vector3.zero;
    while (true) {
      pxPos += t.localPosition;

      var parent = t.parent;
      if (parent == null) {
        break;
      }
      else {
        t = parent;
      }
    }
    return pxPos;
  }

  float x;
  float y;

  public void Set(Transform ui, ActUI data) {
    var target = ui.FindChild(data.path);
    if (target == null) {
      //null这时候一般是根UI教程的某个步骤跨界跳到另外一UIBase教程界面
      return;
    }

    widget = target.GetComponent<UIWidget>();
    var center = GetPxPos(widget.transform) + widget.localCenter;
    x = center.x;
    y = center.y;

    // The offset pulls the arrow half its width away from the target, on the side the direction
    // names.
    arrowOffset = Vector2.zero;
    var dir = (ArrowDirection)data.arrowDir;
    switch (dir) {
      case ArrowDirection.Left:
        // This uses integer division, so an arrow 45 wide shifts by 22, not 22.5.
        arrowOffset.x = arrowWidth / 2;
        break;

      case ArrowDirection.Right:
        arrowOffset.x = -arrowWidth / 2;
        break;

      case ArrowDirection.Top:
        arrowOffset.y = -arrowWidth / 2;
        break;

      case ArrowDirection.Bottom:
        arrowOffset.y = arrowWidth / 2;
        break;

      default:
        break;
    }

    x += data.offset.x;
    y += data.offset.y;

    SetArrow(dir);

    var pos = (Vector2)new Vector3(x, y);
    arrowTrans.localPosition = pos + arrowOffset;
  }

  void SetArrow(ArrowDirection dir) {
    // Rotation changes only when the direction differs from curDir, which starts as Right. If no
    // kinds entry matches, curDir is still updated but the rotation stays as it was.
    if (curDir != dir) {
      curDir = dir;
      for (int i = 0; i < kinds.Length; i++) {
        if (kinds[i].dir == dir) {
          arrowTrans.eulerAngles = kinds[i].euler;
        }
      }
    }
  }

  public bool isVisible {
    set {
      arrowObj.SetActive(value);
      // Hiding also kills the shared arrow tweener, so a running arrow animation does not continue
      // while hidden.
      if (!value && UITipDefine.Arrow_Tweener != null) {
        UITipDefine.Arrow_Tweener.Kill();
      }
    }
  }
}

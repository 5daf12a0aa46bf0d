/*
 * Runs the store screen. OnLoad builds one item per store row, skips non-consumables already
 * bought, and names each item by its ID. Item_buy blocks re-entry, then pays with real money
 * through Pay.TryPay or spends coin or diamond from the pack. Both paths end in PurchasedCallback.
 * On success, PurchaseSuccess records non-consumables, grants the purchased contents, shows a
 * popup and refreshes other screens. dealSuccess reports every outcome with the item ID.
 */
using JsonFx.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIStore : UIBase {
  public GameObject storeItemPrefab;
  public UIGrid grid;
  public StoreArrowCtrl storeArrowCtrl;

  UISinglePopup singlePopup;
  UIBagPopup bagPopup;
  TweenPosition tween;

  public event Action<bool, int> dealSuccess;

  #region 处理神秘女郎消息队列请求

  /// <summary>
  /// The result is true unless the row is non-consumable and its ID string is among purchased keys.
  /// </summary>
  public static bool CheckPresent(int saleID) {
    var I_Store = CsvTable<StoreItem>.GetRow(saleID);
    var ret = true;
    var key = I_Store.ID.ToString();
    if (I_Store.IsNonCosum) {
      var purchased = Save.GetStoreData().purchasedNonCosums.ContainsKey(key);
      ret = !purchased;
    }
    return ret;
  }

  #endregion 处理神秘女郎消息队列请求

  public override void OnLoad() {
    base.OnLoad();

    var storeData = Save.GetStoreData();

    var analysis = StoreSystem.analysis;
    var stores = analysis.stores;
    var len = stores.Count;

    var parent = grid.gameObject;
    for (int i = 0; i < len; i++) {
      var I_store = stores[i];
      var show = true;

      var ID = I_store.ID;
      var key = ID.ToString();
      if (I_store.IsNonCosum) {
        var purchased = storeData.purchasedNonCosums.ContainsKey(key);
        show = !purchased;
      }
      if (!show) {
        continue;
      }

      var storeItem = NGUITools.AddChild(parent, storeItemPrefab);
      // Naming the item by ID lets PurchaseSuccess find it later with grid.transform.Find.
      storeItem.name = key;

      var itemScript = storeItem.GetComponent<UIStoreItem>();
      // 重复生成问题
      ArrowManager.StoreItemNum++;

      //名字包格式：bg_website-3
      var imgName = GetImg(I_store.ImgID);
      var markImgName = String.Empty;
      var hasMarkImg = I_store.MarkImgID > 0;
      if (hasMarkImg) {
        markImgName = GetImg(I_store.MarkImgID);
      }

      itemScript.Load(imgName, markImgName, I_store);
      // Item_buy(int) is the overload that matches Action<int>.
      itemScript.buy += Item_buy;
    }

    grid.repositionNow = true;

    tween = gameObject.GetComponent<TweenPosition>();
    singlePopup = UIManager.GetUI<UISinglePopup>();
    singlePopup.closed = PopupClosed;
    var bag = UIManager.GetUI<UIBagPopup>();
    bag.closed = PopupClosed;

    srcPos = transform.position;

    exchangePart = UIManager.GetUI<UIExchange>();
  }

  public override void OnShow() {
    base.OnShow();

    WindowPop.instance.poping = LoseFocus;
  }

  UIExchange exchangePart;

  bool isNeedUpdate = false;

  /// <summary>
  /// A purchase made while hidden only sets isNeedUpdate, so the grid is repositioned when the
  /// store is enabled again.
  /// </summary>
  void OnEnable() {
    if (isNeedUpdate) {
      grid.repositionNow = true;
    }
  }

  Action thirdBuyCallback;

  /// <summary>
  /// The callback is kept until a later success, and runs only if the girl or car purchase screen
  /// is showing then.
  /// </summary>
  public void Item_buy(int id, Action successCallback) {
    thirdBuyCallback = successCallback;

    Item_buy(id);
  }

  bool isPurchasing = false;

  public void Item_buy(int id, bool isPause) {
    if (isPurchasing) {
      return;
    }
    // The flag is cleared in PurchasedCallback, which Coin and Diamond reach synchronously.
    isPurchasing = true;

    item = CsvTable<StoreItem>.GetRow(id);

    var cost = (MoneyType)item.CostType;

    switch (cost) {
      case MoneyType.RMB: {
          var code = CsvTable<BillingCode>.GetRow(item.BillID);
          if (code != null) {
            var computerCode = code.CODE;
            Pay.TryPay(isPause, PurchasedCallback, new object[] { computerCode });
          }
        }
        break;
      case MoneyType.Coin:
      case MoneyType.Diamond: {
          var pack = Save.GetPackData();
          var succ = false;
          // Cost reports success through the out value, and a failure still reaches the callback
          // with false.
          pack.Cost(cost, (int)item.Cost, out succ);
          PurchasedCallback(succ, null);
        }
        break;
      default:
        break;
    }
  }

  public void Item_buy(int id) {
    Item_buy(id, true);
  }

  StoreItem item;

  void PurchaseSuccess() {
    var ID = item.ID;

    // A bought non-consumable is saved and its item hidden. While the store is showing, the item
    // is also dropped from UIFocus so later focus restores skip it.
    if (item.IsNonCosum) {
      Save.GetStoreData().Save(ID);
      var storeItem = grid.transform.Find(ID.ToString()).gameObject;
      storeItem.SetActive(false);
      // 重复购买问题
      if (InShowing()) {
        var itemBtn = storeItem.GetComponent<UIStoreItem>().button;
        UIFocus.instance.Remove(this, itemBtn);
        grid.repositionNow = true;
      } else {
        isNeedUpdate = true;
      }
      ArrowManager.StoreItemNum--;
      storeArrowCtrl.DragOnFinished();
    }

    var cosumType = (PropType)item.CosumType;

    switch (cosumType) {
      case PropType.Coin:
      case PropType.Diamond:
        exchangePart.Refresh(cosumType, item.Count);
        break;

      case PropType.Common:
      case PropType.Girl:
      case PropType.Car:
        var contentID = item.ContentID;
        // Cars and girls grant one; common props grant item.Count.
        var count = 1; //默认一个 包在单独另外的界面弹出
        var prop = CsvTable<Prop>.GetRow(contentID);
        if (cosumType == PropType.Car) {
          int carID = -1;
          // prop.Value holds the car ID; a non-numeric value grants nothing, but the popup still
          // shows.
          if (Int32.TryParse(prop.Value, out carID)) {
            Save.GetCarData().Own(carID);
          }
        }
        else if (cosumType == PropType.Girl) {
          int girlID = -1;
          if (Int32.TryParse(prop.Value, out girlID)) {
            Save.GetGirlData().Own(girlID);

            var girl = CsvTable<Girl>.GetRow(girlID);
            //运营需求：用女朋友购买提示每日一遇时放到女朋友界面展示
            var isShowEverydayGirl = girl.IsShow;
            // Girls whose IsShow is false are opened in the girl switcher.
            if (!isShowEverydayGirl) {
              var uiGirl = UIManager.GetUI<UIGirl>();
              uiGirl.switcher.Extend(girlID);
            }
          }
        }
        else {
          count = item.Count;
          Save.GetPackData().PickProp(contentID, count);
        }
        singlePopup.Set((PropType)prop.Type, prop.Name, prop.ImgID, count);
        Popup(singlePopup.gameObject);
        break;

      case PropType.Pack:
        var packID = item.ContentID;
        var bag = UIManager.GetUI<UIBagPopup>();
        bag.packID = packID;
        Popup(bag.gameObject);
        break;

      default:
        break;
    }

    if (UIManager.GetUI<UIGirl>().InShowing() || UIManager.GetUI<UICarPurchase>().InShowing()) {
      if (thirdBuyCallback != null) {
        thirdBuyCallback();
        thirdBuyCallback = null;
      }
    }

    //如果是准备场景，选购物品后要替换文本显示
    if (UIManager.GetUI<UIReady>().InShowing()) {
      UIManager.GetUI<UIReady>().UpdateItemCount();
      // 选择商品后， 商店后退， 刷新选车界面道具数量
      UIManager.GetUI<UICarUpgrade>().SetCars();
    }
  }

  void Popup(GameObject obj) {
    WindowPop.instance.PopIn(obj);
  }

  static String GetImg(int id) {
    return CsvTable<Img>.GetRow(id).Name;
  }

  void PopupClosed() {
  }

  /// <summary>
  /// WindowPop passes true while a popup opens, so the store's buttons are turned off then and back
  /// on afterwards.
  /// </summary>
  void LoseFocus(bool value) {
    if (InShowing()) {
      UIFocus.instance.On(this, !value);
    }
  }

  Vector3 srcPos;

  public override void OnHide() {
    base.OnHide();

    transform.position = srcPos;
  }

  /// <summary>
  /// item holds the row from the latest Item_buy, which the isPurchasing guard keeps fixed until
  /// this runs.
  /// </summary>
  void PurchasedCallback(bool pSucceed, object[] pArgs) {
    if (pSucceed) {
      PurchaseSuccess();
    }

    if (dealSuccess != null) {
      dealSuccess(pSucceed, item.ID);
    }

    isPurchasing = false;
  }
}

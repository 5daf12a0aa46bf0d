/*
 * Shows one store row. Load fills the sprites and labels from a StoreItem and hooks the button,
 * and a click raises buy with the stored ID.
 */
using System;
using UnityEngine;

public class UIStoreItem : MonoBehaviour {
  public UISprite markImg;
  public UISprite img;

  public UILabel nameLabel;
  public UILabel descriptionLabel;
  public UILabel priceLabel;
  public UISprite priceTypeImg;

  int id;
  public UIButton button;

  public event Action<int> buy;

  public void Load(string imgName, string markImgName, StoreItem item) {
    this.id = item.ID;
    // markImgName is empty when the row has no mark image, and is assigned as given.
    markImg.spriteName = markImgName;
    img.spriteName = imgName;
    img.MakePixelPerfect();
    nameLabel.text = item.Name;

    descriptionLabel.text = item.Description;
    priceTypeImg.spriteName = UIGlobal.GetCurrencySpriteName(item.CostType);
    priceLabel.text = item.Cost.ToString();
    // Each Load call adds one more click handler to the button.
    EventDelegate.Add(button.onClick, ClickBuy);
  }

  void ClickBuy() {
    if (buy != null) {
      // UIStore subscribes its Item_buy here, so a click starts a purchase of this ID.
      buy(id);
    }
  }
}

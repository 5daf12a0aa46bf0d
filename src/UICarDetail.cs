/*
 * Fills the car detail panel from a car row: name, type and weight texts, plus a level icon whose
 * sprite name comes from UIGlobal.GetCarLevel.
 */
using UnityEngine;

public class UICarDetail : UIBase
{
    public UILabel weightInfo;      //type
    public UILabel typeInfo;        //category
    public UILabel titleInfo;       //z_car
    public UISprite level;          //类似于等级的图标显示
    public UISprite faction;        //鸟盾驱动图标
    
    public void Show(Car data)
    {
        titleInfo.text = data.Name;
        typeInfo.text = data.Type;
        weightInfo.text = data.Weight;
         level.spriteName = UIGlobal.GetCarLevel(data.Level);
    }
}

/*
 * Shows a prop icon with an "x"-prefixed count such as "x3"; the Icon and Count child widgets are
 * looked up on the first Set and reused.
 */
using UnityEngine;

public class UIChestBonus:MonoBehaviour
{
	UISprite icon;
	UILabel countLabel;
	
	bool isCached;
	
	public void Set(string propImg,int count)
	{
		if(!isCached)
		{
			isCached = true;
			icon = UIGlobal.GetChildWidget<UISprite>(transform,"Icon");
			countLabel = UIGlobal.GetChildWidget<UILabel>(transform,"Count");
		}
		
		
		countLabel.text = "x"+count;
		icon.spriteName = propImg;
		SetVisible(true);
	}
	
	public void SetVisible(bool value)
	{
		gameObject.SetActive(value);
	}
}

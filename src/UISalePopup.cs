/*
 * Popup data types plus the sale popup. CheckCarPack resolves a store item to a car id and caches
 * it by item id, while SetContent fills the title, intro and, for a car, its max-level speed,
 * acceleration and cornering labels. Buy closes the popup and buys the last checked item through
 * UIStore.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopUpData
{
    public string title,intro;
}

public class TrialPopupData:PopUpData
{
	public int PropCarID, propID ,propCount;
}

public class SalePopupData:PopUpData
{
	public int pack_car_id;
	public bool enable = true;
}


public class UISalePopup:UIPopup
{
	public UIButton btn_buy;
	int tempID = 0;
	int carID = -1;
	
	int CosumImgID = -1;
	
	public UILabel speedLabel;
	
	public UILabel accLabel;
	
	public UILabel CornerSpeedLabel;
	
	public GameObject properties;
	
	public override void OnLoad ()
	{
		base.OnLoad ();
		EventDelegate.Add(btn_buy.onClick,Buy);
	}
	
	void Buy()
	{
		Close();
		UIManager.GetUI<UIStore>().Item_buy(tempID);
	}
	
	void Close()
	{
		UIGlobal.PopOut();
	}
	
	string title,intro;
	public void CheckCarPack(SalePopupData data,out int car_id)
    {
		// Lookups run only when the item id changes; title and intro are still copied on every
		// call.
		if(tempID!=data.pack_car_id)
		{
			carID = -1;
			tempID = data.pack_car_id;
			var prop_dict = CsvTable<Prop>.GetTable();
			StoreItem item = CsvTable<StoreItem>.GetRow(data.pack_car_id);
			if(item.CosumType == (int)PropType.Pack)
			{
				// For a pack, the first car-type prop in its contents gives the car id; with none,
				// carID stays -1.
				List<PropInfo> list = PropManager.GetPack(item.ContentID);
				for(int i= 0;i<list.Count;i++)
				{
					Prop db = prop_dict[list[i].PropId];
					if(db.Type   == (int)PropType.Car)
					{
						carID = int.Parse(db.Value);
						break;
					}
				}
			}
			else if(item.CosumType == (int)PropType.Car)
			{
				Prop db = prop_dict[item.ContentID];
				carID = int.Parse(db.Value);
			}
            
            
			
			CosumImgID = item.ImgID;
			
            
		}
		car_id = carID;
		
		title = data.title;
		intro = data.intro;
    }
	
	 public void SetContent()
    {
        bool isCar = carID>0;
        
        Transform trans = transform;
        if(isCar)
        {
			CarDataLoader instance = CarDataLoader.instance;
			int maxLv = instance.GetMaxLevel(carID);
            CarLevelData car = instance.GetCarLevelData(carID, maxLv);
            
			speedLabel.text = car.maxSpeed.ToString();
			accLabel.text = car.acc.ToString();
			CornerSpeedLabel.text = car.cornerSpeed.ToString();
        }
		// Non-car items hide the stats block.
		properties.SetActive(isCar);
		
        //title
		UIGlobal.GetChildWidget<UILabel>(trans,"Back/Title").text = title;
		UIGlobal.GetChildWidget<UILabel>(trans,"Back/Intro").text = intro;
    }
}

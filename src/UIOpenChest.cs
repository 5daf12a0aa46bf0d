/*
 * Keeps a pool of max chests created once by Init, which must run before Own. Own lays up to max
 * rewards out in a centred row under chestCenter; opening a chest shows its first prop on that
 * chest's bonus, passes coin amounts to gainCoins, and fires allOpened once all shown chests are
 * open.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIOpenChest:MonoBehaviour
{
    public const string ChestCloseFrame = "baoXiangTong";
    
    public int max = 4;
    public int chestWidth = 100;
    
    public Transform chestCenter;
    
	List<UIChest> chestPool;
	public GameObject chestPrefab;
	
	public UIChestBonus propBonus;

	public event Action<int> gainCoins;
	int openedCount;
	RewardProp[] owns;
	int total;
	
	public Action allOpened;
	

	public void Init () {
		Transform trans = transform;
		chestPool = new List<UIChest>(max);
		owns = new RewardProp[max];

		for (int i = 0; i < max; i++) {
			GameObject go = NGUITools.AddChild(gameObject,chestPrefab);
			UIChest chest = go.GetComponent<UIChest>();
			chest.opening += Chest_opened;
			go.SetActive(false);
            chestPool.Add (chest);
		}
	}
	
	public void Hide()
	{
		for(int i=0; i<total;i++)
		{
			chestPool[i].Hide();
		}
	}

	void Chest_opened (int seq) {
		PropInfo  pInfo = owns[seq].PropList[0];
		
		int propID =pInfo.PropId;
		Prop prop = CsvTable<Prop>.GetRow(propID);
		
		int iconID = prop.ImgID;
		string icon = CsvTable<Img>.GetRow (iconID).Name;
		
		chestPool[seq].bonus.Set(icon,pInfo.PropCount);
		
		bool isCoin = prop.Type == (int)PropType.Coin;
		if(isCoin){
			gainCoins(pInfo.PropCount);
		}
		++openedCount;
		// The counter resets so the next set of chests counts from zero.
		if(openedCount>=total)
		{
			openedCount = 0;
			if (allOpened != null) {
				allOpened ();
			}
		}
	}
    
    public void Own(List<RewardProp> chests)
    {
		total = chests.Count;
		// Rewards beyond the pool size are ignored.
		total = Mathf.Min(owns.Length,total);
		for(int i=0;i<total;i++)
		{
			owns[i] = chests[i];
		}
		
		float start = GetStart(total, chestWidth);
		Vector3 pos;
        for (int i = 0; i < total; i++) {
			int propID = owns[i].Id;
			int iconID = CsvTable<Prop>.GetRow (propID).ImgID;
			string icon = CsvTable<Img>.GetRow(iconID).Name;
            pos.x = i * chestWidth +start;
            pos.y = 0;
            pos.z = 0;
            chestPool[i].SetFace(i, icon, pos, chestCenter);
        }
    }
    
	public void Show()
	{
		for(int i=0;i<total;i++)
		{
			chestPool[i].Show();
		}
	}
	
	static float GetStart(int widgetCount,int widgetWidth)
	{
		bool isOdd = widgetCount % 2 != 0;
		// Integer division centres the row: 4 chests of width 100 start at -200+50=-150 (positions
		// -150, -50, 50, 150); 3 start at -100 (-100, 0, 100).
		float start = -widgetCount / 2 * widgetWidth;
		if (!isOdd) {
			start += widgetWidth / 2;
		}
		return start;
	}
	
}

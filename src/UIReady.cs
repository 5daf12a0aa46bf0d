/*
 * Pre-race screen. OnLoad binds each common prop in the pack to a PropItem child of Props/Center;
 * OnShow fills the race labels and subscribes switcher_to, which records the shown car and its
 * speed, while OnHide saves that car and unsubscribes. Game applies the chosen car through UseCar
 * and swaps to the race scene. UseGirl reapplies the selected girl's enhances only when her id or
 * level has changed since the last check.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIReady:UIBase
{
	public UILabel suggestSpeedLabel;
	public UILabel carName;
	public UILabel playerSpeed;
	public UILabel raceLabel;
	public UILabel levelLabel;
	public UILabel raceGoalLabel;
	
	private Dictionary<string, PropItem> items;
	private PackData pack;
	public GirlHeadPart headPart;
	private GirlSave girlSave;
	private CarSwitch switcher;
	public SwitcherLayout layout;
	private CarDataLoader carLoader;
	private UICarUpgrade upgrade;
	
	public static bool isReadyAsEntry;
	
	private int curCar=-1;
	
	/// <summary>
	/// Static because the static UseGirl reads it; created fresh in OnLoad.
	/// </summary>
	private static RefleshChecker girlCheck=null;
	
	public override void OnLoad()
	{
		base.OnLoad();
		pack = Save.GetPackData();
		int propTypeCount = pack.CommonProps.Count;
		var trans = transform.FindChild("Props/Center");
		// Keys are copied to an array so the i-th key pairs with the i-th child; Props/Center
		// needs at least as many children as there are common props.
		string[] ids = new string[propTypeCount];
		int i = 0;
		foreach (var kvp in pack.CommonProps){
			ids[i] = kvp.Key;
			++i;
		}
		items = new Dictionary<string, PropItem>(propTypeCount);
		for (i = 0; i < propTypeCount; i++)
		{
			int propID = int.Parse(ids[i]);
			var pd = CsvTable<Prop>.GetRow(propID);
			PropItem item;
			string icon = CsvTable<Img>.GetRow(pd.ImgID).Name;
			item = trans.GetChild(i).GetComponent<PropItem>();
			item.Load(ref pd, ref icon);
			item.buy += UIReady_buy;
			items.Add(ids[i], item);
		}
		girlSave = Save.GetGirlData();
		switcher = CarSwitch.instance;
		carLoader = CarDataLoader.instance;
		headPart.Load();
		
		girlCheck = new RefleshChecker();
	}
	
	
	void UIReady_buy(PropItem obj)
	{
		// On success the owned count is re-read from the pack so the label matches saved data.
		bool success = pack.BuyProp(obj.id,obj.unit,obj.costType,obj.cost);
		if(success)
		{
			var key = obj.id.ToString();
			int owned = pack.CommonProps[key];
			items[key].UpdateOwned(owned.ToString());
		}
	}
	
	public override void OnShow ()
	{
		base.OnShow ();
		var race = RaceLevel.instance;
		levelLabel.text = race.seq;
		raceLabel.text = race.raceImg;
		raceGoalLabel.text = race.goal;
		suggestSpeedLabel.text = race.suggestSpeed;
		UpdateItemCount();
		headPart.Show(girlSave);
		switcher.to += switcher_to;
		layout.Set(switcher);
		if(upgrade == null)
		{
			upgrade = UIManager.GetUI<UICarUpgrade>();
		}
		upgrade.SetCars();
		
		UI3D.instance.Change(HallType.Warehouse);
		
		UseGirl();
	}
	
	void OnEnable ()
	{
		switcher.Show(upgrade.lastCar);
		Tutorial.instance.Enter(this);
		RobotZoom.instance.InReady();
	}
	
	public void UpdateItemCount()
	{
		foreach (var item in pack.CommonProps)
		{
			items[item.Key].UpdateOwned(item.Value.ToString());
		}
	}

	void SetCar(string name, int speed)
	{
		carName.text = name + ":";
		playerSpeed.text = speed.ToString();
	}

	void switcher_to(int id)
	{
		curCar = id;
		string name = carLoader.table[id].Name;
		int curLv = Save.GetCarData().FindOwn(id).lv;
  		int speed = carLoader.GetCarLevelData(id, curLv).maxSpeed;
		// Displayed speed is the car's max speed at its owned level plus
		// PlayerInfo.GetGirlValue(1,0,0).
		speed += (int)PlayerInfo.GetGirlValue(1,0,0);
		SetCar(name,speed);
	}

	/// <summary>
	/// Buys the success.
	/// </summary>
	/// <param name="pArgs">item id or name as [0], item count as [1]</param>
	public void BuySuccess(object[] pArgs)
	{
		string id = (string)pArgs[0];
		
		int count = (int)pArgs[1];
		items[id].UpdateOwned(count.ToString());
	}
	
	public void Game() 
	{
		// isSave true stores curCar as the selected car before the race scene is entered.
		UseCar (curCar, true);
		UIChange.instance.ReadyToRace ();
		SceneManager.LeaveScene ();

		SceneManager.EnterScene(RaceLevel.instance.id);
	}
	
	static void UseGirl()
	{
		var girlSave = Save.GetGirlData ();
		// A selected id of zero or less means no girl, so nothing is applied.
		bool hasGirl = girlSave.selected > 0;
		if(!hasGirl)
		{
			return;
		}
		int lv = girlSave.FindOwn (girlSave.selected).lv;
		bool hasChange = girlCheck.Check (girlSave.selected, lv);
		if(hasChange )
		{	
			PlayerInfo.girlEnhance = GirlDataLoader.instance.GetLevel(girlSave.selected,lv).enhances;
		}
	}
	
	public void UseCar(int useCarID, bool isSave)
	{
		int lv = 0;
		
		CarSave cs = Save.GetCarData ();
		//select car
		if (isSave)
		{
			cs.selected = useCarID;	//改变选中状态
		}
			Own own = null;
			int carID = useCarID;
			
			Car info = null;
			// An unknown car id logs an error and leaves PlayerInfo unchanged.
			if(!carLoader.table.TryGetValue(carID, out info))
			{
				ToolLog.LogError(LogUser.All,"can not find car of ",carID);
				return;
			}
			
			PlayerInfo.carModelId = info.ModelID;
			PlayerInfo.carTransormID = info.TransformID;
			PlayerInfo.atk = info.ATK;
			
			own = cs.FindOwn(carID);
			if(own != null)
			{
				lv = own.lv;
			}
			else
			{
				// A car the player does not own uses a level equal to its Enhances count, so 5
				// entries give level 5.
				lv = info.Enhances.Length;
			}
			PlayerInfo.SetCarData(carLoader.GetCarLevelData(carID,lv));
	}
	
	public override void OnHide ()
	{
		base.OnHide ();
		if(switcher != null)
		{
			upgrade.SaveSelectCar( curCar );
			switcher.to -= switcher_to;
			switcher.Stop();
		}
	}
	
	public void EnterUpgradeUI(){
		isReadyAsEntry = true;
		UIChange.instance.ChangeTo("CarUpgrade");
	}
	
	public void SetCgCar(int id)
	{
		curCar = id;
	}
	
	/// <summary>
	/// Starts at id and level -1, so the first Check reports a change; Check(3,2) then returns
	/// true, a repeat Check(3,2) false, and Check(3,3) true.
	/// </summary>
	public class RefleshChecker
	{
		public RefleshChecker()
		{
			id = -1;
			lv = -1;
		}
		public int id{get;private set;}
		public int lv{get;private set;}
		public bool Check(int id, int lv)
		{
			bool change = this.id != id || this.lv != lv;
			if(change)
			{
				this.id = id;
				this.lv = lv;
			}
			return change;
		}
	}
}

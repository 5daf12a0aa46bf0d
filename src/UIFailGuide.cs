/*
 * Failure guide popup whose three navigation buttons each close it, end the result flow through
 * ResultControl.Finish and jump to the car purchase, car upgrade or girl screen; the close button
 * only pops it out.
 */
using UnityEngine;

public class UIFailGuide:UIBase
{
	public UIButton naviToBuyCar;
	public UIButton naviToUpgrade;
	public UIButton naviToGirl;
	public UIButton close;

	public override void OnLoad ()
	{
		base.OnLoad ();
		EventDelegate.Add(naviToBuyCar.onClick,BuyCar);
		EventDelegate.Add(naviToUpgrade.onClick,Upgrade);
		EventDelegate.Add(naviToGirl.onClick , ShowGirl);
		EventDelegate.Add(close.onClick,UIGlobal.PopOut);
	}
	
	void OnEnable ()
	{
		Tutorial.instance.Enter(this);
	}

	void BuyCar()
	{
		JumpToUI("CarPurchase");
	}
	
	void JumpToUI(string name)
	{
		UIGlobal.PopOut();
		ResultControl.instance.Finish();
		UIChange.instance.JumpTo(name);
	}
	
	void Upgrade()
	{
		JumpToUI("CarUpgrade");
	}
    
	void ShowGirl()
    {
        JumpToUI("Girl");
    }
}

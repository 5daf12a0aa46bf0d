/*
 * Revive offer panel. OnShow starts a countdown of reviveDuration whose end counts as skipping;
 * Revive starts a Bill payment and pauses the countdown, and Bill's success or fail callback ends
 * the offer through Revived. Revived reports the outcome to GKManager, stops the countdown, raises
 * hide and resets the rotating cycles. Update ping-pongs the bounce scale and spins each Cycle.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

[System.Serializable]
public class Cycle
{
    public Transform trans;
    public float rotateSpeed = 30f;
	public Vector3 dir = Vector3.forward;
    Vector3 defEuler;
    
    /// <summary>
    /// Records the starting angles that Reset restores.
    /// </summary>
    public void Init()
    {
        defEuler = trans.eulerAngles;
    }
    
    public void Rotate()
    {
        trans.Rotate(rotateSpeed*dir*RealTime.deltaTime);
    }
    
    public void Reset()   // reset if revive
    {
        trans.eulerAngles = defEuler;
    }
}

public class UIRevive:UIBase
{
	public Cycle[] rollCycles;
	
	public UILabel hintLabel;
	public UILabel cdLabel;
    
    public Vector2 cdScale = new Vector2(0.8f,2);
    public float bounceDuration = 1;
    public Vector2 bounceFactor = new Vector2(1,1.2f);
	
	float price;
	
	public TextCd cd;
	public Transform bounceGroup;
	
	TweenVar bounceAnim;
	
	float past;
	
	static int reviveDuration=10;

	public event System.Action hide;
	
	public void Preset(string msg,float price)
	{
		hintLabel.text = msg;
		this.price = price;
	}
	
	public override void OnLoad ()
	{
		base.OnLoad ();
		cd = new TextCd(cdLabel,Vector3.one*cdScale.x,Vector3.one*cdScale.y);
		cd.finished += Skip;
		for(int i=0;i<rollCycles.Length;i++)
		{
			rollCycles[i].Init();
		}
        
        // Halved because Update plays the tween forward then backward; a duration of 1 gives 0.5
        // each way, scaling between bounceFactor 1 and 1.2.
        bounceDuration/=2;
        bounceAnim = new TweenVar(bounceFactor.x,bounceFactor.y,bounceDuration);
        bounceAnim.easeType = Holoville.HOTween.EaseType.EaseInOutSine;
		
		OnDisable();
	}
	
	public override void OnShow ()
	{
		base.OnShow ();
		cd.Play(reviveDuration);
		
		// Reassigned on every show so Bill's callbacks reach this panel.
		Bill.instance.success = Success;
        Bill.instance.fail = Fail;
	}
	
	public void Revive()
	{
		Bill.instance.Begin(MoneyType.RMB,Config.ReviveRmb,Config.ReviveBillID);
		
		cd.Pause(true);
	}
	
	public void Skip()
	{
		Revived(false);
	}

    void OnDisable()
    {
        past = 0;
        dir = 1;
        bounceGroup.localScale = bounceFactor.x*Vector3.one;
    }

    int dir = 1;
	void Update()
	{
		past+=dir*RealTime.deltaTime;
		float factor = bounceAnim.Update(past);
         // dir flips at each end, so past runs from 0 to bounceDuration and back.
         if(dir == 1 && past>=bounceDuration)
        {
            dir = -1;
        }
        if(dir == -1 && past<=0)
        {
            dir = 1;
        }

        bounceGroup.localScale = factor*Vector3.one;
        
		cd.Update();
		for(int i=0;i<rollCycles.Length;i++)
		{
			rollCycles[i].Rotate();
		}
	}
	
	void  Success(int[] paras)
    {
		Revived(true);
        UIseLoader.SendTongJi("use_Revive");
	}
    
	void Fail()
	{
		Revived(false);
	}
	
	void Revived(bool value)
	{
		cd.Pause(false);
		GKManager.SetRevive(value);
		cd.Stop();
		if (hide != null)
        {
			hide();
		}
		for(int i=0;i<rollCycles.Length;i++)
		{
			rollCycles[i].Reset();
		}
	}
}

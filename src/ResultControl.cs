/*
 * Runs the end-of-race result sequence. Start registers SetResultInfo on AccountInfo: for race
 * levels it refreshes cups and unlocks, then calls Pass, which picks the win or lose logo and
 * settlement panel and sets LogoBegin; non-race levels return to chapters or start the next level.
 * Update steps a state machine: show and raise the logo, hold it for the logo's time, show the
 * settlement panel, and hide the mask and panel once Finish or SettleFinished sets SettlementEnd.
 * BeforeEnd, reached through the static next action, decides what appears before the settlement
 * buttons. SalePopupEffect is an independent effect that flashes a particle across widgets and
 * bounces a transform.
 */
using UnityEngine;

[System.Serializable]
public class ResultLogo
{
	public GameObject obj;
	public ParticleSystem particle;
	public float time=1.0f;
	public string picName=string.Empty;
}

/// <summary>
/// Accumulates RealTime.deltaTime across isDone calls and restarts from zero whenever the duration
/// is reached, so one instance can time successive waits; with duration 1 and frames of 0.4, the
/// calls return false, false, true (time 1.2, then reset to 0).
/// </summary>
public class Clock
{
	float time;
	bool done;
	public Clock()
	{
		time = 0;
	}
	
	public bool isDone(ref float duration)
	{
		time += RealTime.deltaTime;
		done= time>=duration;
		if(done)
		{
			time=0;
		}
		return done;
	}
	
	public void Clear()
	{
		time=0;
	}
}

public class ResultControl:MonoBehaviour
{
	public float flowTime = 0.5f;
	public ResultLogo win;
	public ResultLogo lose;
	ResultLogo data;
	bool isPassed;
	public UISprite logo;

	UISettlement success;
	UISettlement fail;
	UISettlement curSettle;
    GameObject failGuide;
	
	private bool isCached;
    
    public UIOpenChest openChest;
	
	private RaceLevel raceL;
    
    public GameObject mask;
	
	enum ResultState{
		None,
		LogoBegin,
		LogoEnd,
		SettlementBegin,
		Waiting,
		SettlementEnd,
	}
	
	/// <summary>
	/// Waiting does nothing, so the machine pauses until the rise tween's completion sets LogoEnd
	/// or SettleFinished sets SettlementEnd.
	/// </summary>
	ResultState State;
    
    UITrialPopup trialPopup;
	
	Clock clock;
	
	public static System.Action next;
	
	public static bool isUnlockNext = false;
	
	Vector3 srcPos;
	static ResultControl mInstance = null;
	public static ResultControl instance
	{
		get{
			if(mInstance==null)
			{
				mInstance = FindObjectOfType<ResultControl>();
			}
			if(mInstance == null)
			{
				GameObject go = AssetManager.LoadRightNow("ResultControl", -1).CreateGameObject();
				mInstance = go.GetComponent<ResultControl>();
			}
			return mInstance;
		}
	}
	
	UIRevive revive;
	
	void Start()
	{
		srcPos = logo.transform.position;
		clock = new Clock();
		EventManager.RegisterEvent(EventKey.AccountInfo, SetResultInfo);
		
		isTutorial=false;
		
		next=delegate{ TimeManager.AddTimeBack(BeforeEnd,0,1); };
	}
	
	/// <summary>
	/// Only one step runs per call, in this priority: a pending trial popup (cleared so a later
	/// call moves on), then a tutorial jump, then for a failure the fail guide; the panel's buttons
	/// are shown only when neither popup nor tutorial took the call.
	/// </summary>
	void BeforeEnd(object[] args)
	{
		//trial car pop up
		if(trialPopup!=null)
		{
			WindowPop.instance.PopIn(trialPopup.gameObject);
			trialPopup=null;
			return;
		}
        if(isTutorial)
        {
            ContinueTutorial();
            return;
        }
		bool isFail = curSettle != success;
		if(isFail)        
		{
			if(failGuide==null)
				failGuide = UIManager.GetUI<UIFailGuide>().gameObject;
             WindowPop.instance.PopIn(failGuide);
		}
         curSettle.SetBtnsVisible(true);
        
	}
	
	bool isGameAfterStory = false;
	
	void BackAfterStory()
	{
		RaceLevel.instance.Unlock();
		UIManager.GetUI<UIChapters>().UnlockAndSelectNext();
		UIChange.instance.LoadAys(BackToChapters);
	}
	
	void NextLevelAfterStory()
	{
		RaceLevel.instance.Unlock();
		var info = UIManager.GetUI<UIChapters>().SelectNextLevel();
		if(info != GKType.NextLevel)
		{	
			UIManager.GetUI<UIReady>().Game();
		}
		else
		{
			UIChange.instance.LoadAys(BackToChapters);
		}
	}
	
	void BackToChapters()
	{
		Camera3DSwitch.instance.ForUI();
		SceneManager.LeaveScene();
		UIChange.instance.JumpTo("Chapters");
	}
	
	/// <summary>
	/// Expects a RewardInfo in pArgs[0]; cups and unlocks are refreshed only for an award, meaning
	/// any reward level other than notPass.
	/// </summary>
	void SetResultInfo(object[] pArgs)
	{
		
		if(raceL==null)
		{
			raceL = RaceLevel.instance;
		}
		
		if(!UILevelDetail.isRace)
		{
			if(isGameAfterStory)
			{
				isGameAfterStory = false;
				
				NextLevelAfterStory();
			}
			else
			{
				BackAfterStory();
			}
			return;
		}
		
		UIManager.GetUI<UIGame>().TimerPause(true);
		
		RewardInfo info = pArgs[0] as RewardInfo;
		
		UIChange.DirectShow("Game", false);
        bool isAward = info.RewardLevel != GKRewardLevel.notPass;
        isUnlockNext = false;
        if (isAward)
        {
            if (RaceLevel.instance.RefreshCupsAndUnlockGoods(info.RewardLevel))
            {
                isUnlockNext = raceL.uiChapter.UnlockAndSelectNext();
            }
        }

        Pass(isAward, info);
	}
	
	/// <summary>
	/// The first call creates the chest pool and fetches both settlement panels for reuse; the
	/// panel receives the reward before the state switches, so it has data when UpdateState later
	/// shows it.
	/// </summary>
	public void Pass(bool value, RewardInfo info)
	{
		if(!isCached)
		{
            isCached = true;
			
            openChest.Init();
			
			success = UIManager.GetUI<UISettleSuccess>();
			fail = UIManager.GetUI<UISettleFail>();
		}
		
		isPassed = value;
		data = value?win:lose;
		curSettle = value?success:fail;
        curSettle.Own(ref info);
		
		State = ResultState.LogoBegin;
	}
	
	void FlowUp()
	{
		logo.transform.position = srcPos;
		// Relative move of 30 units up after a 1 second delay; completion sets LogoEnd, releasing
		// the Waiting state set right after this call.
		Holoville.HOTween.HOTween.To(logo.transform, flowTime, new Holoville.HOTween.TweenParms()
		                     .NewProp("localPosition",Vector3.up*30,true)
		                     .Ease(Holoville.HOTween.EaseType.EaseInCubic).Delay(1)
		                             .OnComplete(()=>{
			State = ResultState.LogoEnd;
		}));
	}
	
	void Update()
	{
		UpdateState();
		
	}
	
	void UpdateState()
	{
		switch (State) {
			case ResultState.LogoBegin:
				mask.SetActive(true);
				logo.spriteName = data.picName;
				logo.MakePixelPerfect();
				if(data.particle != null)
				{
					data.particle.Play();
				}
				ShowLogo(true);
				FlowUp();
				State = ResultState.Waiting;
				break;
			case ResultState.LogoEnd:
				// data.time serves only as the duration; the clock resets itself when it fires,
				// ready for the next result.
				if(clock.isDone(ref data.time))
				{
                        ShowLogo(false);
					State = ResultState.SettlementBegin;
				}
				break;
			case ResultState.SettlementBegin:
                    curSettle.Show();
     				State = ResultState.Waiting;
				break;
				
			case ResultState.SettlementEnd:
				mask.SetActive(false);
				
                    curSettle.Hide();
				State = ResultState.None;
				break;
			default:
				break;
		}
	}
	
	private void ShowLogo (bool value)
	{
		logo.gameObject.SetActive(value);
	}
    
	/// <summary>
	/// The hide itself happens on the next Update, since this only sets SettlementEnd before
	/// leaving the race and restarting background music.
	/// </summary>
	public void Finish()
	{
		SettleFinished();

		UIChange.instance.LeaveRace ();
        
        PlayBgMusic();
	}
    
    public void SettleFinished()
    {
		State = ResultState.SettlementEnd;
	}
    
    public void PlayBgMusic()
    {
        AudioManager.Instance.StopAll();
        AudioManager.Instance.PlayAudio(Config.BgMusic);
		
	}



	public void ToReady(UISettlement settle)
	{
		Finish();
		UIChange.DirectShow("Ready", true);
	}
	
	/// <summary>
	/// The hide handler is attached only on the first lookup, so repeated revive offers do not
	/// stack subscriptions.
	/// </summary>
	public void ShowRevive(string reason,int price)
	{
		if(revive==null)
		{
			revive = UIManager.GetUI<UIRevive>();
			revive.hide += () => SetReviveVisible(false);
		}
		revive.Preset(reason,price);
		SetReviveVisible(true);
	}
	
	void SetReviveVisible(bool value)
	{
		WindowPop.instance.ShowMask(value,revive.gameObject);
	
		if(value)
		{
			revive.Show();
		}
		else
		{
			revive.Hide();
		}
		
	}
    
	bool isTutorial;
	string uiName;
	
    public void JumpToUIWhileTutorial(string name)
    {
		isTutorial = true;
		uiName = name;
    }
	
	void ContinueTutorial()
	{
		if(isTutorial)
		{
			isTutorial = false;
			UIChange.instance.LoadAys(
				()=>{
					Finish();
					UIChange.instance.JumpTo(uiName);
				});
		}
	}
	
	public void BeginTrial(TrialPopupData data)
	{
		if(trialPopup==null)
		{
			trialPopup = UIManager.GetUI<UITrialPopup>();
		}
		trialPopup.Set(data);			
	}
	
	/// <summary>
	/// Changes data.enable in place: it stays true only for an item resolving to a car id above
	/// zero that is not already owned; an item resolving to an owned car, or to -1, is disabled and
	/// no popup appears.
	/// </summary>
	public void ShowSalePopup(SalePopupData data)
	{
		UISalePopup popup = UIManager.GetUI<UISalePopup>();
		int pack_car_id;
		popup.CheckCarPack(data,out pack_car_id);
		bool isPack = pack_car_id>0;
       	if(data.enable)
        {
			if(isPack)
			{
				if(Save.GetCarData().IsOwn(pack_car_id))
				{
					data.enable = false;
				}
			}
			else
			{
				data.enable = false;
			}
		}
		
		if(data.enable)
		{
			popup.SetContent();
			WindowPop.instance.PopIn(popup.gameObject);
		}
	}
    
	public void GameAfterStory()
	{
		isGameAfterStory = true;
		
		int carID = Save.GetCarData().selected;
		UIManager.GetUI<UIReady>().SetCgCar(carID);
	}
}

/// <summary>
/// After effectDelay seconds from each enable, starts a looping scale bounce on song and moves the
/// flash to the next point every flashDuration seconds; points are computed once, and disabling
/// kills the bounce so Begin runs again after the next delay.
/// </summary>
class SalePopupEffect:MonoBehaviour
{
	public float songBounceTime = 2f;
	public float flashDuration = 1f;
	
	public float effectDelay = 3;
	
	public Transform song;
	public ParticleSystem flash;
	Transform flashTrans;
	
	public UIWidget[] widgets;
	Vector3[] flashPoints;
	float next;
	int index;
    
	void Begin()
	{
		if(flashTrans==null)
		{
			flashTrans = flash.transform;
			flashPoints = new Vector3[widgets.Length];
			
			float flashZ = flash.transform.localPosition.z;
			for(int i=0;i<flashPoints.Length;i++)
			{
				flashPoints[i] = widgets[i].transform.localPosition;
				flashPoints[i]+=(widgets[i].height/2) * Vector3.down;
				flashPoints[i].z = flashZ;
			}
			widgets = null;
		}
		
		songPopAnim = Holoville.HOTween.HOTween.To(song,songBounceTime,new Holoville.HOTween.TweenParms()
		       .Ease(Holoville.HOTween.EaseType.EaseInOutSine)
		       .Prop("localScale",Vector3.one*1.2f)
		       .Loops(-1,Holoville.HOTween.LoopType.Yoyo)
		       .AutoKill(false)
		       );
	}
	
	float past;
	public void OnEnable()
	{
		past = effectDelay;
	}
	
	Holoville.HOTween.Tweener songPopAnim;
	public void OnDisable()
	{
		isEnable=false;
		if(songPopAnim!=null)
		{
			songPopAnim.Kill();
			songPopAnim = null;	
		}
	}
	
	bool isEnable;
	void Update()
	{
		if(past>0)
		{	
			past -= Time.deltaTime;
			return;
		}
		
		if(!isEnable)
		{
			isEnable = true;
			Begin();
		}
		
		// next starts at zero, so the first flash fires as soon as the delay ends; index wraps, so
		// with 3 points it visits 0, 1, 2, 0.
		if(Time.time>next)
		{
			next = Time.time+flashDuration;
			flashTrans.localPosition = flashPoints[index];
			flash.Play(true);
			++index;
			index%=flashPoints.Length;
		}
	}
}

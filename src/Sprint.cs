/*
 * Sprint buff that turns the player's car into its transformed body and back. Start sets the
 * static isTransform flag. Only if TryTransorm succeeds does it play the transform-then-run
 * animation on the "body" child and load the transform effect. End plays the reverse animation,
 * and when that finishes TransformCar stops the transformation and clears the flag, so isTransform
 * stays true during the reverse animation.
 */
using UnityEngine;
using AnimationOrTween;
using DataAnalyze;

 public  class Sprint: SpBuff
{
    public static bool isTransform = false;
    public GameObject m_TransformBody;
    private Animator m_Animator;
    private GameObject m_TransFxObj = null;
    private GameObject m_AnimObj;
    public Sprint(float pTransformTime)
    {
        SpriteName = "daoJu_KuangBiao";
        m_PlayerCar = PlayerManager.GetPlayer().CarBody;
    }
  
    public override void SpBuffStart()
    {
        isTransform = true;
        if (PlayerManager.GetPlayer().TryTransorm())
        {
            m_TransformBody = PlayerManager.GetPlayer().MeshModel;
            // Either missing object stops the start before any animation or effect, with
            // isTransform left set.
            if (!m_TransformBody)
            {
                return;
            }
            m_AnimObj = m_TransformBody.transform.FindChild("body").gameObject;
            if (!m_AnimObj)
            {
                return;
            }
            // The first entry plays the transform animation at speed 1; the second switches to run
            // at speed 1.3.
            AniData[] temAnimList1 = new AniData[3]   //播放变形
            {
		new AniData{animTime=0,Speed = 1,cgAnimType =CgAnimType.transform,},
        new AniData{animTime=100,Speed = 1.3f,cgAnimType=CgAnimType.run },
        null,
		}; 
            CgEventHandle[] pCgEventHandle = new CgEventHandle[]{new CgEventHandle(PlayTransformAudio), null};
            CgAnimInfo pCgAnimInfo = new CgAnimInfo(m_AnimObj, temAnimList1, pCgEventHandle);
            CgAnim pCgAnim = new CgAnim(pCgAnimInfo, null);
            pCgAnim.Play();
            BirthFx();
        }
       
    }
    public override void SpBuffEnd()
    {    
        // With no transformed body there is no reverse animation to wait for, so the flag is
        // cleared at once.
        if (!m_TransformBody)
        {
            isTransform = false;
        }
        else
        {
            AniData[] temAnimList1 = new AniData[1]   //播放变形
            {
		    new AniData{animTime=0,Speed = 1,cgAnimType =CgAnimType.transform_car,},
            };
            CgEventHandle[] pCgEventHandle = new CgEventHandle[]{new CgEventHandle(PlayTransformAudio)};
            CgAnimInfo pCgAnimInfo = new CgAnimInfo(m_AnimObj, temAnimList1, pCgEventHandle);
            TimerEndHandle pTimerEndHandle = new TimerEndHandle(TransformCar);
            CgAnim pCgAnim = new CgAnim(pCgAnimInfo, pTimerEndHandle);
            pCgAnim.Play();
        }
        
    }
    private void TransformCar(params object[] pArgs)
    {
        if (!m_TransformBody)
        {
            return;
        }
        PlayerManager.GetPlayer().StopTransorm();
        isTransform = false;
    }
    //转换效果音
    private void PlayTransformAudio()
    {
        AudioManager.Instance.PlayAudio(Config.TransformAudio);
    }
    //生成变形特效
    private void BirthFx()
    {
        string assetpath = CsvTable<Effect>.GetRow(Config.TransFx).AssetPath;
        AssetManager.LoadAsync(this, assetpath, FinishBirthFx);
    }
    private void FinishBirthFx(AssetResout pAssetResout, params object[] pArgs)
    {
        // Only the first loaded effect is kept for this instance, attached under the transformed
        // body's "Fx" child with an identity local transform.
        if (m_TransFxObj == null)
        {
            m_TransFxObj = pAssetResout.CreateGameObject();
            if (!m_TransFxObj)
            {
                return;
            }
            Transform fxParent = ToolDispose.GetChild(m_TransformBody.transform, "Fx");
            if (!fxParent)
            {
                return;
            }
            m_TransFxObj.transform.parent = fxParent;
            m_TransFxObj.transform.localPosition = Vector3.zero;
            m_TransFxObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
            m_TransFxObj.transform.localScale = Vector3.one;
        }
    }
}

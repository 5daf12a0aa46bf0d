/*
 * Keeps the player's active buffs and decides what happens when a buff id is used. UseBuff ignores
 * ids missing from the Buff table. On an empty list it starts the buff directly. Otherwise
 * GetBuffRelation classifies the id against the active buffs, storing the result in mBuffRelation,
 * m_Index and m_RepBuffList, which the chosen branch reads straight after. Every buff start goes
 * through AddBuff, then BuffTimeStart, then BuffEventStart. BuffListRelease ends everything and
 * resets the special buffs' static flags, and Init hooks the overtake event and loads the speed
 * effect.
 */
using System.Collections.Generic;
using UnityEngine;
using DataAnalyze;
using AnimationOrTween;
using Pathfinding;

public class BuffManager : ManagerBase
{  
    //飙速特效对象
    public static GameObject SpeedFxObj = null;
    private BuffObject m_CurBuffObject = null;
    //加速buff数目
    public static int SpeedBuffNum = 0;
    //BUff关系
    private enum BuffRelation
    {
        /// <summary>
        /// Mutual blocks the new buff, Replaced ends listed buffs and starts the new one, Add
        /// stacks onto the matched buff, Coexist runs it alongside the others with summed stats.
        /// </summary>
        Mutual,
        Replaced,
        Add,
        Null,
        Coexist,
    }
    /// <summary>
    /// Written by GetBuffRelation and read by UseBuff straight after, so it only describes the id
    /// from the latest call.
    /// </summary>
    private BuffRelation mBuffRelation;
    //Buff
    public static List<BuffBase> MyBuffList = new List<BuffBase>();
    public static List<BuffInfo> MyBuffInfoList = new List<BuffInfo>();
    /// <summary>
    /// Stack count per buff id. An id is set to 1 the first time it starts, and the Add branch
    /// raises it by one per stack up to the table's AddCount.
    /// </summary>
    public static Dictionary<int, int> BuffAddCoDict = new Dictionary<int, int>();
    /// <summary>
    /// Position in MyBuffList of the buff a new one stacks onto, set by GetBuffRelation for Add and
    /// read by GetAddType.
    /// </summary>
    private int m_Index;
    /// <summary>
    /// Active buffs the new buff will replace, rebuilt on every GetBuffRelation call.
    /// </summary>
    private List<BuffBase> m_RepBuffList = new List<BuffBase>();

    public static BuffManager Instance = new BuffManager();
   
    public override void Init()
    {
        // Each overtake event applies Config.OverTakeBuff under the same rules as any other buff.
        EventManager.RegisterEvent(EventKey.OverTake,UseOverTakeBuff, false);

        //诞生特效
        BirthFx();
    }

    private void UseOverTakeBuff(params object[] pArgs)
    {
        UseBuff(Config.OverTakeBuff);
    }
    //BUff使用
    public void UseBuff(int pBuffId)
    {
        if (!IsExistBuff(pBuffId))
        {
            return;
        }

        // With no active buffs there is nothing to relate to, so the buff starts directly with its
        // table duration.
        if (MyBuffList.Count == 0)
        {
            BuffBase pBuff = BuffBase.CreateBuff(pBuffId, CsvTable<Buff>.GetRow(pBuffId).BuffTime);
            if (!BuffAddCoDict.ContainsKey(pBuffId))
            {
                BuffAddCoDict.Add(pBuffId, 1);
            }
            AddBuff(pBuff);
            pBuff.BuffTimeStart();
            pBuff.BuffEventStart();
        }
        else
        {
            GetBuffRelation(pBuffId);
            switch (mBuffRelation)
            {
                // The new buff is dropped and the active buffs are left as they are.
                case BuffRelation.Mutual:
                    break;
                case BuffRelation.Add:
                    // Stacking needs a count entry for this id, which exists only if this id has
                    // started before; otherwise the use is ignored.
                    if (!BuffAddCoDict.ContainsKey(pBuffId))
                    {
                        return;
                    }
                    // Example: with AddCount 3 and a count of 1, two stacks are allowed, taking
                    // the count to 2 and then 3; later uses are ignored.
                    if ((BuffAddCoDict[pBuffId]) < CsvTable<Buff>.GetRow(pBuffId).AddCount)
                    {
                        GetAddType(pBuffId);
                        ++BuffAddCoDict[pBuffId];
                    }
                    break;
                case BuffRelation.Replaced:
                   
                    // Each replaced buff loses its timer object first, so its countdown cannot end
                    // it again, then its effect; then it gets BuffEnd and leaves both lists. The
                    // Contains check skips an entry that was already removed, such as a buff
                    // listed twice.
                    for (int i = 0; i < m_RepBuffList.Count; i++)
                    {
                        if (MyBuffList.Contains(m_RepBuffList[i]))
                        {
                            GameObject.Destroy(m_RepBuffList[i].BuffTimerObj);
                            GameObject.Destroy(m_RepBuffList[i].EffectObj);
                            m_RepBuffList[i].BuffEnd();
                            RemoveBuff(m_RepBuffList[i]);
                        }
                    }
                    BuffBase buff = BuffBase.CreateBuff(pBuffId, CsvTable<Buff>.GetRow(pBuffId).BuffTime);
                    if (!BuffAddCoDict.ContainsKey(pBuffId))
                    {
                        BuffAddCoDict.Add(pBuffId, 1);
                    }
                    AddBuff(buff);
                    buff.BuffTimeStart();
                    buff.BuffEventStart();
                    break;
                case BuffRelation.Coexist:
                    ConexistAddData(pBuffId);
                    break;
            }
        }
    
    }
    //判断buff是否存在
    private bool IsExistBuff(int pBuffId)
    {
        return (CsvTable<Buff>.GetTable().ContainsKey(pBuffId))?true:false;
    }


    //添加buff
    private void AddBuff(BuffBase buff)
    {
        MyBuffList.Add(buff);
        MyBuffInfoList.Add(buff.BuffInfo);
    }
    //移除buff
    private void RemoveBuff(BuffBase buff)
    {
        MyBuffList.Remove(buff);
        MyBuffInfoList.Remove(buff.BuffInfo);
    }
    //buff关系
    private void  GetBuffRelation(int pBuffId)
    {
        //清空
        m_RepBuffList.Clear();
        // Null means no rule has matched yet; if nothing else applies, it becomes Coexist.
        mBuffRelation = BuffRelation.Null;

        int nCount = MyBuffList.Count;
        //计时器
        Watch.ReStartWatch();
       //互斥buff
        for (int i = 0; i < nCount; i++)
        {
            // Mutual wins outright: if any active buff lists the new id in its MutualBuffObj, the
            // add and replace scans are skipped. The break leaves only the inner loop, but nothing
            // resets the value.
            BuffBase bufftmp = MyBuffList[i];
            for (int j = 0; j < CsvTable<Buff>.GetRow(bufftmp.BuffId).MutualBuffObj.Length; j++)
            {
                if (pBuffId == CsvTable<Buff>.GetRow(bufftmp.BuffId).MutualBuffObj[j])
                {
                    mBuffRelation = BuffRelation.Mutual;
                    break;
                }
            }
        }

        if (mBuffRelation != BuffRelation.Mutual)
        {
            //叠加buff
            for (int i = 0; i < CsvTable<Buff>.GetRow(pBuffId).AddBuffObj.Length; i++)
            {
                // For each id in the new buff's AddBuffObj, the first active buff with that id is
                // taken. A later listed id that also matches overwrites m_Index, so the last
                // matching id decides.
                for (int j = 0; j < nCount; j++)
                {
                    if (MyBuffList[j].BuffId == CsvTable<Buff>.GetRow(pBuffId).AddBuffObj[i])
                    {
                        m_Index = j;
                        mBuffRelation = BuffRelation.Add;
                        break;
                    }
                }
            }
            //替换buff
            for (int i = 0; i < CsvTable<Buff>.GetRow(pBuffId).ReplacedBuffObj.Length; i++)
            {
                // This runs after the add scan and can overwrite Add with Replaced, so a buff that
                // matches both replaces rather than stacks. It collects the first active buff
                // matching each listed id.
                for (int j = 0; j < nCount; j++)
                {
                    if (MyBuffList[j].BuffId == CsvTable<Buff>.GetRow(pBuffId).ReplacedBuffObj[i])
                    {
                        m_RepBuffList.Add(MyBuffList[j]);
                        mBuffRelation = BuffRelation.Replaced;
                        break;
                    }
                }
            }
            // If nothing matched and ReplacedBuffObj is not empty, an active buff with the same id
            // is replaced. It is added once per listed entry. With an empty ReplacedBuffObj the
            // loop does nothing and the buff coexists.
            if (mBuffRelation == BuffRelation.Null)
            {
                for (int i = 0; i < CsvTable<Buff>.GetRow(pBuffId).ReplacedBuffObj.Length; i++)
                {
                    for (int j = 0; j < nCount; j++)
                    {

                        if (MyBuffList[j].BuffId == pBuffId)
                        {
                            m_RepBuffList.Add(MyBuffList[j]);
                            mBuffRelation = BuffRelation.Replaced;
                            break;
                        }
                    }
                }

                if (mBuffRelation != BuffRelation.Replaced)
                {
                    mBuffRelation = BuffRelation.Coexist;
                }
            }
            
        }

    }


   
    //叠加方式
    private void GetAddType(int pBuffId)
    {
        // AddType 0 extends time, any other value merges attributes; both use the matched buff.
        if (CsvTable<Buff>.GetRow(pBuffId).AddType == 0)
        {
            // AddType 0: the matched buff's countdown is stopped before its remaining time is
            // read, so it cannot reach BuffEnd in between.
            GameObject timerObj = MyBuffList[m_Index].BuffTimerObj;
            timerObj.GetComponent<BuffTimer>().StopAllCoroutines();

            // mbuffTime holds the seconds left at the start of the current tick. Example: 4 left
            // plus a table BuffTime of 5 gives a new buff of 9.
            BuffBase buff = BuffBase.CreateBuff(pBuffId, timerObj.GetComponent<BuffTimer>().mbuffTime + CsvTable<Buff>.GetRow(pBuffId).BuffTime);
            GameObject.Destroy(timerObj);
            if (MyBuffList[m_Index].EffectObj)
            {
                GameObject.Destroy(MyBuffList[m_Index].EffectObj);
            }
            // The matched buff is ended here directly, because its timer object has been
            // destroyed.
            MyBuffList[m_Index].BuffEnd();
            int index = MyBuffList.Count - 1;
            if (MyBuffList.Count < index)
            {
                RemoveBuff(MyBuffList[index]);
            }
            if (!BuffAddCoDict.ContainsKey(pBuffId))
            {
                BuffAddCoDict.Add(pBuffId, 1);
            }
            AddBuff(buff);
            buff.BuffTimeStart();
            buff.BuffEventStart();
        }
        else
        {
           
            // Attribute merge: the new buff gets the full table time, and matching AttributeData
            // values from the matched buff are added to it. The matched buff is not ended in this
            // branch.
            BuffBase buff = BuffBase.CreateBuff(pBuffId, CsvTable<Buff>.GetRow(pBuffId).BuffTime);

            //属性叠加
            for (int i = 0; i < buff.AttributeData.Count; i++)
            {
                for (int count = MyBuffList[m_Index].AttributeData.Count, k = 0; k < count; k++)
                {
                    if (buff.AttributeId[i] == MyBuffList[m_Index].AttributeId[k])
                    {
                        //飙速和穿墙不做属性累加
                        if (buff.AttributeId[i] == 101 || buff.AttributeId[i] == 109)
                        {
                            buff.AttributeData[i] = buff.AttributeData[i];
                        }
                        else
                        {
                            // Matching attribute ids sum: 10 on the matched buff plus 10 on the new
                            // gives 20.
                            buff.AttributeData[i] += MyBuffList[m_Index].AttributeData[k];
                        }
                    }
                }
            }
            if (!BuffAddCoDict.ContainsKey(pBuffId))
            {
                BuffAddCoDict.Add(pBuffId, 1);
            }
            // SetBuffInfo is called only after the merge loop has changed AttributeData.
            buff.SetBuffInfo();
            AddBuff(buff);
            buff.BuffTimeStart();
            buff.BuffEventStart();
        }

    }
    /// <summary>
    /// 共存
    /// </summary>
    /// <param name="pBuffId"></param>
    private void ConexistAddData(int pBuffId)
    {
        // After SetBuffInfo, the new buff's info gains the eight speed, acceleration, turn and
        // impact values of every active buff. Example: active MaxSpeed 5 and 3 plus the new 2
        // gives 10.
        BuffBase buff = BuffBase.CreateBuff(pBuffId, CsvTable<Buff>.GetRow(pBuffId).BuffTime);
        buff.SetBuffInfo();
        for (int count = MyBuffList.Count, j = 0; j < count; j++)
        {
            buff.BuffInfo.MaxSpeed += MyBuffInfoList[j].MaxSpeed;
            buff.BuffInfo.PerMaxSpeed += MyBuffInfoList[j].PerMaxSpeed;
            buff.BuffInfo.Accelerate += MyBuffInfoList[j].Accelerate;
            buff.BuffInfo.PerAccelerate += MyBuffInfoList[j].PerAccelerate;
            buff.BuffInfo.TurnSpeed += MyBuffInfoList[j].TurnSpeed;
            buff.BuffInfo.PerTurnSpeed += MyBuffInfoList[j].PerTurnSpeed;
            buff.BuffInfo.Impact += MyBuffInfoList[j].Impact;
            buff.BuffInfo.PerImpact += MyBuffInfoList[j].PerImpact;
        }
        if (!BuffAddCoDict.ContainsKey(pBuffId))
        {
            BuffAddCoDict.Add(pBuffId, 1);
        }
        AddBuff(buff);
        buff.BuffTimeStart();
        buff.BuffEventStart();
    }
    public void BuffListRelease()
    {
        int size = MyBuffList.Count;
        // The loop ends only when MyBuffList shrinks, so it depends on BuffEnd removing the buff
        // from the list.
        while (size > 0)
        {
            MyBuffList[0].BuffEnd();
            size = MyBuffList.Count;
        }
        MyBuffList.Clear();
        MyBuffInfoList.Clear();
        // The speed effect, the HUD icon, the static flags of Sprint, Shield, Phantom and Magnet,
        // and the speed buff count are all reset, so no special buff state carries over.
        SpeedFxObj.SetActive(false);    
        HUDRoot.BuffIcon.SetActive(false);
        Sprint.isTransform = false;
        Shield.m_IsShield = false;
        Phantom.isPhantom = false;
        Magnet.isAttract = false;
        SpeedBuffNum = 0;
    }
    //生成特效
    private void BirthFx()
    {
        // The asset loads asynchronously; FinishBirthFx receives it later.
        AssetManager.LoadAsync(this, CsvTable<Effect>.GetRow(Config.SpeedFxId).AssetPath, FinishBirthFx);
    }
    private void FinishBirthFx(AssetResout pAssetResout, params object[] pArgs)
    {
        SpeedFxObj = pAssetResout.CreateGameObject();
        // Parented under the UI camera with an identity local transform, then hidden.
        SpeedFxObj.transform.parent = GameObject.Find("UI Root/Camera").transform;
        SpeedFxObj.transform.localPosition = Vector3.zero;
        SpeedFxObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
        SpeedFxObj.transform.localScale = Vector3.one;
        SpeedFxObj.SetActive(false);
    }
}

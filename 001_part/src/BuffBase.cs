using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A running buff made from its Buff row: the attributes it changes (summed into BuffInfo), the
/// special effects it starts (101 sprint, 109 phantom, 110 shield, 111 magnet), its effect on the
/// car, the speed effect, and a BuffTimer object that ends it when its time is up.
/// </summary>
public class BuffBase
{
    private const int SprintAttribute = 101;
    private const int PhantomAttribute = 109;
    private const int ShieldAttribute = 110;
    private const int MagnetAttribute = 111;

    public int BuffId;
    public GameObject BuffTimerObj;
    public GameObject EffectObj;
    public BuffInfo BuffInfo;
    public List<int> AttributeId = new List<int>();
    public List<float> AttributeData = new List<float>();

    private float time;
    private int effectId;
    private readonly List<SpBuff> spBuffs = new List<SpBuff>();
    private bool started;
    private bool ended;
    private bool countsAsSpeed;

    public static BuffBase CreateBuff(int buffId, float time)
    {
        Buff row = CsvTable<Buff>.GetRow(buffId);
        if (row == null)
        {
            ToolLog.LogError(LogUser.All, "no buff ", buffId);
            return null;
        }
        BuffBase buff = new BuffBase();
        buff.BuffId = buffId;
        buff.time = time;
        buff.effectId = row.EffectID;
        int[] ids = row.AttributeIds ?? new int[0];
        float[] values = row.AttributeValues ?? new float[0];
        for (int i = 0; i < ids.Length; i++)
        {
            buff.AttributeId.Add(ids[i]);
            buff.AttributeData.Add(i < values.Length ? values[i] : 0f);
        }
        buff.SetBuffInfo();
        return buff;
    }

    public void SetBuffInfo()
    {
        if (BuffInfo == null)
        {
            BuffInfo = new BuffInfo();
        }
        BuffInfo.MaxSpeed = 0f;
        BuffInfo.PerMaxSpeed = 0f;
        BuffInfo.Accelerate = 0f;
        BuffInfo.PerAccelerate = 0f;
        BuffInfo.TurnSpeed = 0f;
        BuffInfo.PerTurnSpeed = 0f;
        BuffInfo.Impact = 0f;
        BuffInfo.PerImpact = 0f;
        for (int i = 0; i < AttributeId.Count && i < AttributeData.Count; i++)
        {
            float value = AttributeData[i];
            switch (AttributeId[i])
            {
                case 1: BuffInfo.MaxSpeed += value; break;
                case 2: BuffInfo.PerMaxSpeed += value; break;
                case 3: BuffInfo.Accelerate += value; break;
                case 4: BuffInfo.PerAccelerate += value; break;
                case 5: BuffInfo.TurnSpeed += value; break;
                case 6: BuffInfo.PerTurnSpeed += value; break;
                case 7: BuffInfo.Impact += value; break;
                case 8: BuffInfo.PerImpact += value; break;
            }
        }
    }

    public void BuffTimeStart()
    {
        BuffTimerObj = new GameObject("BuffTimer" + BuffId);
        BuffTimer timer = BuffTimerObj.AddComponent<BuffTimer>();
        timer.mbuffTime = time;
        timer.StartCount(this, time);
    }

    public void BuffEventStart()
    {
        if (started || ended)
        {
            return;
        }
        started = true;
        for (int i = 0; i < AttributeId.Count; i++)
        {
            SpBuff sp = MakeSpBuff(AttributeId[i]);
            if (sp != null)
            {
                spBuffs.Add(sp);
                sp.SpBuffStart();
            }
        }
        if (effectId != 0)
        {
            Effect effect = CsvTable<Effect>.GetRow(effectId);
            if (effect != null)
            {
                EffectObj = AssetManager.LoadRightNow(effect.AssetPath, -1).CreateGameObject();
                if (EffectObj != null)
                {
                    Transform t = EffectObj.transform;
                    t.parent = PlayerManager.GetPlayer().CarBody.transform;
                    t.localPosition = Vector3.zero;
                    t.localRotation = Quaternion.identity;
                    t.localScale = Vector3.one;
                }
            }
        }
        countsAsSpeed = AddsSpeed();
        if (countsAsSpeed)
        {
            BuffManager.SpeedBuffNum++;
            if (BuffManager.SpeedFxObj != null)
            {
                BuffManager.SpeedFxObj.SetActive(true);
            }
        }
    }

    public void BuffEnd()
    {
        if (ended)
        {
            RemoveFromLists();
            return;
        }
        ended = true;
        for (int i = 0; i < spBuffs.Count; i++)
        {
            spBuffs[i].SpBuffEnd();
        }
        spBuffs.Clear();
        if (EffectObj != null)
        {
            Object.Destroy(EffectObj);
        }
        if (BuffTimerObj != null)
        {
            Object.Destroy(BuffTimerObj);
        }
        if (countsAsSpeed)
        {
            countsAsSpeed = false;
            BuffManager.SpeedBuffNum = Mathf.Max(0, BuffManager.SpeedBuffNum - 1);
            if (BuffManager.SpeedBuffNum == 0 && BuffManager.SpeedFxObj != null)
            {
                BuffManager.SpeedFxObj.SetActive(false);
            }
        }
        RemoveFromLists();
    }

    private void RemoveFromLists()
    {
        int index = BuffManager.MyBuffList.IndexOf(this);
        if (index >= 0)
        {
            BuffManager.MyBuffList.RemoveAt(index);
            if (index < BuffManager.MyBuffInfoList.Count && BuffManager.MyBuffInfoList[index] == BuffInfo)
            {
                BuffManager.MyBuffInfoList.RemoveAt(index);
            }
            else
            {
                BuffManager.MyBuffInfoList.Remove(BuffInfo);
            }
        }
    }

    private bool AddsSpeed()
    {
        for (int i = 0; i < AttributeId.Count && i < AttributeData.Count; i++)
        {
            int id = AttributeId[i];
            if (id == SprintAttribute || (id == 1 || id == 2) && AttributeData[i] > 0f)
            {
                return true;
            }
        }
        return false;
    }

    private SpBuff MakeSpBuff(int attribute)
    {
        switch (attribute)
        {
            case SprintAttribute: return new Sprint(time);
            case PhantomAttribute: return new Phantom();
            case ShieldAttribute: return new Shield();
            case MagnetAttribute: return new Magnet();
        }
        return null;
    }
}

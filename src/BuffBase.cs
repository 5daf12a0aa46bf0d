/*
 * Turns a Buff table row into a running effect on the player's car. CreateBuff copies the row's
 * paired attribute ids and values and sums ids 1–8 into a BuffInfo. BuffEventStart starts the
 * special buffs, attaches the row's effect to the car body, and counts speed buffs in
 * BuffManager.SpeedBuffNum so that overlapping ones share one speed effect. BuffTimeStart gives
 * the duration to a BuffTimer object. BuffEnd undoes these steps and drops the buff and its
 * BuffInfo from BuffManager's lists.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A running buff from its Buff row: attributes summed into BuffInfo, special buffs (101 sprint,
/// 109 phantom, 110 shield, 111 magnet), its effect, the speed effect and a BuffTimer.
/// </summary>
public class BuffBase
{
    public int BuffId;
    public GameObject BuffTimerObj;
    public GameObject EffectObj;
    public BuffInfo BuffInfo;
    public List<int> AttributeId = new List<int>();
    public List<float> AttributeData = new List<float>();

    private float time;
    private int effectId;
    private readonly List<SpBuff> spBuffs = new List<SpBuff>();
    private bool isSpeed;

    public static BuffBase CreateBuff(int buffId, float time)
    {
        // GetRow returns null for an id missing from Data/Buff.csv, so buffId must be present
        // there.
        Buff row = CsvTable<Buff>.GetRow(buffId);
        BuffBase buff = new BuffBase();
        buff.BuffId = buffId;
        buff.time = time;
        buff.effectId = row.EffectID;
        // Both lists are indexed by the same i in SetBuffInfo and BuffEventStart, so the row's two
        // cells need equal counts.
        buff.AttributeId.AddRange(row.AttributeIds);
        buff.AttributeData.AddRange(row.AttributeValues);
        buff.SetBuffInfo();
        return buff;
    }

    public void SetBuffInfo()
    {
        // Builds a new BuffInfo from scratch, so repeated calls never double values. For example,
        // two id-2 entries of 0.1 and 0.05 give PerMaxSpeed 0.15, and ids outside 1–8 add nothing.
        BuffInfo = new BuffInfo();
        for (int i = 0; i < AttributeId.Count; i++)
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
        // BuffEnd destroys the timer object that is held here.
        BuffTimerObj = new GameObject("BuffTimer" + BuffId);
        BuffTimerObj.AddComponent<BuffTimer>().StartCount(this, time);
    }

    public void BuffEventStart()
    {
        for (int i = 0; i < AttributeId.Count; i++)
        {
            // Each special attribute starts its own SpBuff and keeps it so BuffEnd can end it, so
            // a row listing 110 twice starts two shields.
            SpBuff sp = MakeSpBuff(AttributeId[i]);
            if (sp != null)
            {
                spBuffs.Add(sp);
                sp.SpBuffStart();
            }
            // Sprint or a raised max speed shows the speed effect.
            isSpeed |= AttributeId[i] == 101 || (AttributeId[i] == 1 || AttributeId[i] == 2) && AttributeData[i] > 0f;
        }
        // A null row, for example when an empty EffectID cell was read as 0 and 0 is not a row,
        // means no effect object is made.
        Effect effect = CsvTable<Effect>.GetRow(effectId);
        if (effect != null)
        {
            EffectObj = AssetManager.LoadRightNow(effect.AssetPath, -1).CreateGameObject();
            // Puts the effect at the car body's origin with no added rotation, so a player must
            // already exist here.
            EffectObj.transform.parent = PlayerManager.GetPlayer().CarBody.transform;
            EffectObj.transform.localPosition = Vector3.zero;
            EffectObj.transform.localRotation = Quaternion.identity;
        }
        if (isSpeed)
        {
            // The shared effect object is switched on by each speed buff and switched off in
            // BuffEnd only when this count reaches zero.
            BuffManager.SpeedBuffNum++;
            BuffManager.SpeedFxObj.SetActive(true);
        }
    }

    public void BuffEnd()
    {
        foreach (SpBuff sp in spBuffs)
        {
            sp.SpBuffEnd();
        }
        spBuffs.Clear();
        Object.Destroy(EffectObj);
        Object.Destroy(BuffTimerObj);
        if (isSpeed)
        {
            // Clearing isSpeed first stops a second BuffEnd from decrementing again. With counts
            // going 2→1 the effect stays on, and 1→0 switches it off.
            isSpeed = false;
            if (--BuffManager.SpeedBuffNum <= 0)
            {
                BuffManager.SpeedFxObj.SetActive(false);
            }
        }
        BuffManager.MyBuffList.Remove(this);
        BuffManager.MyBuffInfoList.Remove(BuffInfo);
    }

    /// <summary>
    /// Only Sprint receives the buff's duration. Any id other than 101, 109, 110 or 111 gives null.
    /// </summary>
    private SpBuff MakeSpBuff(int attribute)
    {
        switch (attribute)
        {
            case 101: return new Sprint(time);
            case 109: return new Phantom();
            case 110: return new Shield();
            case 111: return new Magnet();
        }
        return null;
    }
}

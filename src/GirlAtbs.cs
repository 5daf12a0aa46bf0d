/*
 * Holds one character's stat modifiers. The constructor creates the overtake info and three prop
 * probability entries at zero, so GirlDispose can add to them with +=.
 */
using System.Collections.Generic;
using UnityEngine;

public class GirlAtbs  {

    public OverTakeInfo OverTake;
    public float SprintTime;
    public float SprintCd;
    public float PhantomTime;
    public Dictionary<string, int> PropProbDict;
    public int NitrogenProb;
    public float NitrogenTime;
    public int ShieldProb;
    public float ShieldTime;
    public float MagnetTime;
    public int InvProb;
    public float CoinAdd;
  
    public GirlAtbs()
    {
        OverTake = new OverTakeInfo();
        // This local shadows the field and is assigned to it once it has been filled.
        Dictionary<string, int> PropProbDict = new Dictionary<string, int>();
        PropProbDict.Add("1001001", 0);
        PropProbDict.Add("1001002", 0);
        PropProbDict.Add("1001003", 0);
        this.PropProbDict = PropProbDict;
      
    }
}
public class OverTakeInfo
{
    public float OverTakeSpeed;
    public float OverTakeTime;
    
}

/*
 * Builds the current character's modifiers. Init replaces girlAtbs with a new GirlAtbs and adds a
 * PlayerInfo.GetGirlValue result, picked by a numbered index, to each field.
 */
using UnityEngine;

public class GirlDispose  {

    public static GirlDispose Instance = new GirlDispose();

    public GirlAtbs girlAtbs;

    public void Init()
    {
        SetGirlAtbs();
    }
   private void SetGirlAtbs()
    {
        girlAtbs = new GirlAtbs();
        // Fields start at zero, so each += effectively sets the value.
        girlAtbs.OverTake.OverTakeSpeed += PlayerInfo.GetGirlValue(5);
        girlAtbs.SprintTime += PlayerInfo.GetGirlValue(6);
        girlAtbs.SprintCd += PlayerInfo.GetGirlValue(7);
        girlAtbs.PhantomTime += PlayerInfo.GetGirlValue(8);
        girlAtbs.PropProbDict["1001001"] += (int)PlayerInfo.GetGirlValue(9);
        girlAtbs.NitrogenProb += (int)PlayerInfo.GetGirlValue(11);
        girlAtbs.NitrogenTime += PlayerInfo.GetGirlValue(12);
        girlAtbs.ShieldProb += (int)PlayerInfo.GetGirlValue(13);
        girlAtbs.ShieldTime+= PlayerInfo.GetGirlValue(14);
        girlAtbs.MagnetTime += PlayerInfo.GetGirlValue(15);
        // Scaled and then truncated: a value of 250 becomes 2.5, which is stored as 2.
        girlAtbs.InvProb += (int)(PlayerInfo.GetGirlValue(16)*0.01f);
        girlAtbs.CoinAdd += PlayerInfo.GetGirlValue(17);
        
    }
}

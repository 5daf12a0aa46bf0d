using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A chest won in a race: the chest's Prop id and the props inside.
/// </summary>
public class RewardProp
{
    public int Id;
    public List<PropInfo> PropList = new List<PropInfo>();
}

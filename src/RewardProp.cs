using System.Collections.Generic;

/// <summary>
/// A chest won in a race: its Prop id and the props inside.
/// </summary>
public class RewardProp
{
    public int Id;
    public List<PropInfo> PropList = new List<PropInfo>();
}

/// <summary>
/// What a buff adds to the car: flat values and percentages.
/// </summary>
public class BuffInfo
{
    public float MaxSpeed;
    public float PerMaxSpeed;
    public float Accelerate;
    public float PerAccelerate;
    public float TurnSpeed;
    public float PerTurnSpeed;
    public float Impact;
    public float PerImpact;
}

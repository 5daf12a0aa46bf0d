using UnityEngine;

/// <summary>
/// A row of Data/BillingCode.csv: the billing service's code of an RMB purchase.
/// </summary>
public class BillingCode
{
    public int ID;
    public string Name;
    public string CODE;
}

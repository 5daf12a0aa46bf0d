/// <summary>
/// A row of Data/BillingCode.csv: the billing service's code.
/// </summary>
public class BillingCode
{
    public string CODE;
}

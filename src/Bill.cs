using System;

/// <summary>
/// Pays a price: coins or diamonds from the pack, RMB through Pay; then success(args) or fail().
/// </summary>
public class Bill
{
    public static Bill instance = new Bill();

    private Action<int[]> mSuccess;
    public Action fail;

    // A new payer's success drops an earlier payer's fail.
    public Action<int[]> success
    {
        get { return mSuccess; }
        set
        {
            mSuccess = value;
            fail = null;
        }
    }

    public void Begin(MoneyType type, int cost, int billID, bool isPause = false, params int[] args)
    {
        Action<int[]> onSuccess = mSuccess;
        Action onFail = fail;
        PayCallback answer = delegate(bool paid, object[] payArgs)
        {
            if (paid && onSuccess != null)
            {
                onSuccess(args);
            }
            else if (!paid && onFail != null)
            {
                onFail();
            }
        };
        if (type == MoneyType.RMB)
        {
            Pay.TryPay(isPause, answer, new object[] { CsvTable<BillingCode>.GetRow(billID).CODE });
            return;
        }
        bool succ;
        Save.GetPackData().Cost(type, cost, out succ);
        answer(succ);
    }
}

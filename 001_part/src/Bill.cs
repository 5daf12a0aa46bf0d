using System;
using UnityEngine;

/// <summary>
/// Pays a price: coins or diamonds from the pack, RMB through the billing service with the
/// BillingCode row's code; then calls success with the args, or fail.
/// </summary>
public class Bill
{
    private static Bill mInstance;

    public static Bill instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new Bill();
            }
            return mInstance;
        }
    }

    private Action<int[]> mSuccess;

    public Action<int[]> success
    {
        get { return mSuccess; }
        set
        {
            mSuccess = value;
            fail = null;
        }
    }

    public Action fail;

    public void Begin(MoneyType type, int cost, int billID, bool isPause = false, params int[] args)
    {
        // The handlers of the payer at the start get the answer.
        Action<int[]> onSuccess = mSuccess;
        Action onFail = fail;
        if (args == null)
        {
            args = new int[0];
        }

        switch (type)
        {
            case MoneyType.Coin:
            case MoneyType.Diamond:
                {
                    bool succ;
                    Save.GetPackData().Cost(type, cost, out succ);
                    Answer(succ, args, onSuccess, onFail);
                }
                break;
            case MoneyType.RMB:
                {
                    BillingCode code = CsvTable<BillingCode>.GetRow(billID);
                    if (code == null)
                    {
                        Debug.LogError("Bill: no billing code " + billID);
                        Answer(false, args, onSuccess, onFail);
                        return;
                    }
                    Pay.TryPay(isPause, (paid, payArgs) => Answer(paid, args, onSuccess, onFail), new object[] { code.CODE });
                }
                break;
            default:
                Answer(false, args, onSuccess, onFail);
                break;
        }
    }

    private static void Answer(bool paid, int[] args, Action<int[]> onSuccess, Action onFail)
    {
        if (paid)
        {
            if (onSuccess != null)
            {
                onSuccess(args);
            }
        }
        else if (onFail != null)
        {
            onFail();
        }
    }
}

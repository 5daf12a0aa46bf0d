using UnityEngine;

/// <summary>
/// Starts an RMB payment through the billing service.
/// </summary>
public class Pay
{
    public static void TryPay(bool isPause, PayCallback callback, object[] args)
    {
        string code = args != null && args.Length > 0 ? args[0] as string : null;
        if (string.IsNullOrEmpty(code))
        {
            Debug.LogError("Pay: no billing code");
            if (callback != null)
            {
                callback(false, args);
            }
            return;
        }

        float timeScale = Time.timeScale;
        if (isPause)
        {
            Time.timeScale = 0f;
        }
        Billing.BillingService.Pay(code, paid =>
        {
            if (isPause)
            {
                Time.timeScale = timeScale;
            }
            if (callback != null)
            {
                callback(paid, args);
            }
        });
    }
}

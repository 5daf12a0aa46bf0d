using UnityEngine;

/// <summary>
/// Hands the billing code (args[0]) to the billing service, the game paused meanwhile if asked.
/// </summary>
public class Pay
{
    public static void TryPay(bool isPause, PayCallback callback, object[] args)
    {
        float timeScale = Time.timeScale;
        if (isPause)
        {
            Time.timeScale = 0f;
        }
        Billing.BillingService.Pay((string)args[0], delegate(bool paid)
        {
            Time.timeScale = timeScale;
            callback(paid, args);
        });
    }
}

/// <summary>
/// Callback after a payment: whether it succeeded, plus the arguments handed to Pay.TryPay.
/// </summary>
public delegate void PayCallback(bool success, params object[] args);

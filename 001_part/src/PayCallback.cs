using UnityEngine;

/// <summary>
/// The answer of a payment: whether it was paid, and the args given to Pay.TryPay.
/// </summary>
public delegate void PayCallback(bool success, params object[] args);

// Stand-in for the platform's billing service (payments through the phone operator), which is not rebuilt: every purchase is answered unpaid.
using System;

namespace Billing
{
    public static class BillingService
    {
        // Tests only (InternalsVisibleTo Tests): answer "paid".
        internal static bool answerPaid;

        public static void Pay(string code, Action<bool> answer) => answer?.Invoke(answerPaid);
    }
}

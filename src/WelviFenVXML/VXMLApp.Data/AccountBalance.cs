/*
 * Looks up a fixed balance for the account number the caller entered at DM1100. It then stores the
 * date, account and balance as PP2001 data, where that component's prompt placeholders read them
 * back. An account not in the table is stored with a balance of 0.00.
 */
using System;
using System.Collections.Generic;
using VXMLCoreLibrary.Compoments;
using VXMLCoreLibrary.Data.States;

namespace VXMLApp.Data
{
    public class AccountBalance : BusinessComponent
    {
        private static readonly Dictionary<string, string> balances = new Dictionary<string, string>
        {
            { "12345", "250.00" },
            { "34567", "12.43" }
        };

        public override void ExecuteBusinessLogic()
        {
            VXMLData data = VXMLData.Instance;
            // The caller's input must already be stored, because a null account makes TryGetValue
            // throw ArgumentNullException.
            string account = data.getComponentData("DM1100", "callerinput");
            string balance;
            balances.TryGetValue(account, out balance);
            data.setComponentData("PP2001", "date", DateTime.Now.ToString("MMdd"));
            data.setComponentData("PP2001", "acct_number", account);
            data.setComponentData("PP2001", "account_balance", balance ?? "0.00");
        }
    }
}

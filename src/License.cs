/*
 * Decides whether the program is licensed by sending an email and transaction pair to a remote
 * service. The parameterless IsValid reads that pair from tbl_License, which must hold exactly one
 * row. It then passes the pair to the two-argument overload, and the HTTP reply decides the
 * result.
 */
using System;
using System.Data;

namespace BelvoLor
{
    class License
    {
        public License()
        {
        }

        static public bool IsValid(string email, string transaction)
        {
            if (email == "" || transaction == "")
                return false;
            else
            {
                string result = Web.GetPage("http://vendor.example/license.aspx?email=" + Uri.EscapeDataString(email ?? "") + "&transaction=" + Uri.EscapeDataString(transaction ?? "") + "&timestamp=" + DateTime.Now.ToString("MMddyyyyhhmmss"));
                // Only a reply of exactly "0" counts as valid. "1", an empty reply (which
                // Web.GetPage also returns when its request fails) and any other text all give
                // false.
                if (result == "" || result == "1")
                    return false;
                else if (result == "0")
                    return true;
                else
                    return false;
            }
        }
        static public bool IsValid()
        {
            Query q = new Query();
            q.command = "select email, transaction from tbl_License";

            DataView dv = DB.ExecuteReader(q);
            if (dv == null || dv.Count == 0 || dv.Count > 1)
            {
                if (dv != null)
                    dv.Dispose();
                return false;
            }

            string email = (string)dv[0]["email"];
            string transaction = (string)dv[0]["transaction"];


            return IsValid(email, transaction);
        }
    }
}

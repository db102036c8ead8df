/*
 * Resolves a session token to the user's ID and language by reading the PCMUSER row whose Token
 * column equals it.
 */
using SoldeVex.PriveBex.Data.Access;
using System.Collections.Generic;
using System.Linq;

namespace SoldeVex.PriveBex.Core.Security
{
    public class UserData
    {
        public string UserID { get; set; }
        public string LangId { get; set; }

        public static UserData GetByToken(string Token)
        {
            List<WhereClause> _Whereclause = new List<WhereClause>();
            _Whereclause.Add(new WhereClause { FieldName = "Token", Operator = WhereClauseOperator.Equal, TargetValue = Token });

            Dictionary<string, object> row = DatabaseFactory.Create().GetData("PCMUSER", _Whereclause).FirstOrDefault();
            // An unmatched token gives null; when several rows share a token, the first is used.
            return row == null ? null : new UserData { UserID = row["UserID"].ToString(), LangId = row["LangId"].ToString() };
        }
    }
}

/*
 * Reads the PCMAUTHOBJECT rows for one user and menu, resolving the user from a session token
 * through PCMUSER.
 */
using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Data.Access;
using System.Collections.Generic;
using System.Linq;

namespace SoldeVex.PriveBex.Business.AuthorizationObject
{
    public class AuthObject
    {
        /// <summary>
        /// Each AuthObject builds its own database from PRIVEBEX_DB when it is constructed.
        /// </summary>
        private IDatabase db = DatabaseFactory.Create();

        // The authorised values of the token's user for a menu: FieldName first, FieldValue second.
        public List<Dictionary<string, object>> ListObjectAuth(string MenuID, string Token)
        {
            List<WhereClause> _Whereclause = new List<WhereClause>();
            // An unknown token gives a null UserData, and reading UserID from it then throws.
            _Whereclause.Add(new WhereClause { FieldName = "UserID", Operator = WhereClauseOperator.Equal, TargetValue = UserData.GetByToken(Token).UserID });
            _Whereclause.Add(new WhereClause { FieldName = "MenuID", Operator = WhereClauseOperator.Equal, TargetValue = MenuID });

            // The two conditions are joined with AND, so no match yields an empty list.
            return db.GetData("PCMAUTHOBJECT", _Whereclause)
                .Select(a => new Dictionary<string, object> { { "FieldName", a["FieldName"] }, { "FieldValue", a["FieldValue"] } })
                .ToList();
        }
    }
}

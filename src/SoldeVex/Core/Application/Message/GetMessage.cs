/*
 * Reads a message's text and kind from PCMMESSAGE by message ID and language. The result is an
 * empty SolreraMessage when no row matches.
 */
using SoldeVex.PriveBex.Data.Access;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoldeVex.PriveBex.Core.Application.Message
{
    public static class GetMessage
    {
        public static SolreraMessage Get(string MessageID, string LangId)
        {
            List<WhereClause> _Whereclause = new List<WhereClause>();
            _Whereclause.Add(new WhereClause { FieldName = "MessageID", Operator = WhereClauseOperator.Equal, TargetValue = MessageID });
            _Whereclause.Add(new WhereClause { FieldName = "LangId", Operator = WhereClauseOperator.Equal, TargetValue = LangId });

            // With no matching row, type stays Success, the enum's zero value, and text stays
            // null.
            SolreraMessage message = new SolreraMessage();
            // If several rows share the ID and language, only the first is used.
            Dictionary<string, object> row = DatabaseFactory.Create().GetData("PCMMESSAGE", _Whereclause).FirstOrDefault();
            if (row != null)
            {
                // The stored text must be an exact, case-sensitive enum name or a number,
                // otherwise Enum.Parse throws.
                message.type = Enum.Parse<MessageType>(row["MessageType"].ToString());
                message.text = row["MessageText"].ToString();
            }
            return message;
        }
    }
}

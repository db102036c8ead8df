/*
 * Saves a list of rows into a table through the shared instance's database. Success or failure is
 * reported in a caller-supplied message rather than as a thrown exception.
 */
using SoldeVex.PriveBex.Core.Application.Message;
using System;
using System.Collections.Generic;

namespace SoldeVex.PriveBex.Data.Access
{
    public class InsertData
    {
        private IDatabase db;
        private static InsertData instance = null;

        public static InsertData Instance
        {
            // The instance is created on first use; the public constructor still allows separate
            // instances, each with its own database.
            get { if (instance == null) instance = new InsertData(); return instance; }
        }

        public InsertData()
        {
            db = DatabaseFactory.Create();
        }

        // Writes each row, replacing the row with the same primary key or adding it.
        public void SaveTableData(string TableName, List<Dictionary<string, object>> Data, ActionSave Action, string Token, ref SolreraMessage Message)
        {
            try
            {
                // Each row is a separate SaveData call, so an exception stops the loop, rows
                // already written stay written, and the message becomes Error.
                foreach (Dictionary<string, object> row in Data)
                {
                    db.SaveData(TableName, row);
                }
                // On success the message text is left as it was.
                Message.type = MessageType.Success;
            }
            catch (Exception ex)
            {
                Message.type = MessageType.Error;
                Message.text = ex.Message;
            }
        }
    }
}

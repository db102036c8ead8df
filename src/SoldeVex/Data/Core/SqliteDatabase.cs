/*
 * Implements IDatabase with Microsoft.Data.Sqlite, building SQL text from table and column names
 * and passing each value as a numbered parameter @p0, @p1 and so on. GetData, GetTableStructure
 * and SaveData all go through Execute. Execute opens a fresh connection for each statement and
 * reads every result row into a column-name dictionary.
 */
using Microsoft.Data.Sqlite;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Element;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoldeVex.PriveBex.Data.Core
{
    public class SqliteDatabase : IDatabase
    {
        // SQL of each WhereClauseOperator, in the order of its values.
        private static readonly string[] Operators = { "=", ">", ">=", "<", "<=", "LIKE", "<>" };

        private string connectionString;

        public SqliteDatabase(string ConnectionString)
        {
            connectionString = ConnectionString;
        }

        public IEnumerable<Dictionary<string, object>> GetData(string TableName, List<WhereClause> WhereClauses)
        {
            string sql = string.Format("SELECT * FROM \"{0}\"", TableName);
            // With no clauses every row of the table is returned.
            if (WhereClauses.Count > 0)
            {
                // Clause i becomes "Field" op @pi, so MessageID and LangId both Equal give WHERE
                // "MessageID" = @p0 AND "LangId" = @p1. Values are bound below in the same order.
                // A null TargetValue with Equal compares with = NULL, which matches no row.
                sql += " WHERE " + string.Join(" AND ", WhereClauses.Select((w, i) => string.Format("\"{0}\" {1} @p{2}", w.FieldName, Operators[(int)w.Operator], i)));
            }
            return Execute(sql, WhereClauses.Select(w => (object)w.TargetValue).ToList());
        }

        public IEnumerable<TableStructure> GetTableStructure(string TableName)
        {
            // A declared type holding INT has SQLite's integer affinity.
            return Execute(string.Format("PRAGMA table_info(\"{0}\")", TableName), new List<object>())
                .Select(c => new TableStructure
                {
                    FieldName = c["name"].ToString(),
                    FieldDataType = c["type"].ToString().ToUpperInvariant().Contains("INT") ? DataType.Int64 : DataType.DBString
                }).ToList();
        }

        public void SaveData(string TableName, Dictionary<string, object> Row)
        {
            // INSERT OR REPLACE deletes a row that clashes on a primary key or unique constraint
            // and inserts the new one, so columns missing from Row take their defaults. Keys A and
            // B give ("A", "B") VALUES (@p0, @p1).
            Execute(string.Format("INSERT OR REPLACE INTO \"{0}\" ({1}) VALUES ({2})", TableName,
                string.Join(", ", Row.Keys.Select(k => "\"" + k + "\"")),
                string.Join(", ", Row.Keys.Select((k, i) => "@p" + i))), Row.Values.ToList());
        }

        private List<Dictionary<string, object>> Execute(string Sql, List<object> Values)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            // A new connection per call means nothing, a transaction included, spans two calls.
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = Sql;
                for (int i = 0; i < Values.Count; i++)
                {
                    // A null value is bound as DBNull so that SQLite receives SQL NULL.
                    command.Parameters.AddWithValue("@p" + i, Values[i] ?? DBNull.Value);
                }
                // ExecuteReader runs every statement, INSERT included; such statements simply
                // yield no rows.
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Dictionary<string, object> row = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // Values keep the reader's types, such as long for INTEGER, string for
                            // TEXT and DBNull for NULL; a repeated column name keeps the last
                            // value.
                            row[reader.GetName(i)] = reader.GetValue(i);
                        }
                        rows.Add(row);
                    }
                }
            }
            // The rows are fully read before the connection closes, so callers can enumerate them
            // afterwards.
            return rows;
        }
    }
}

/*
 * Reads rows as column-name dictionaries, lists a table's columns and saves one row;
 * SqliteDatabase implements it.
 */
using SoldeVex.PriveBex.Data.Element;
using System.Collections.Generic;

namespace SoldeVex.PriveBex.Data.Access
{
    public interface IDatabase
    {
        IEnumerable<Dictionary<string, object>> GetData(string TableName, List<WhereClause> WhereClauses);
        IEnumerable<TableStructure> GetTableStructure(string TableName);
        void SaveData(string TableName, Dictionary<string, object> Row);
    }
}

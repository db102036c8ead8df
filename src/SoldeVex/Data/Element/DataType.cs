/*
 * Column data types; GetTableStructure yields only DBString and Int64.
 */
namespace SoldeVex.PriveBex.Data.Element
{
    public enum DataType
    {
        DBString,
        Int16,
        Int32,
        Int64
    }
}

/*
 * Describes one table column: its field name and its data type.
 */
namespace SoldeVex.PriveBex.Data.Element
{
    public class TableStructure
    {
        public string FieldName { get; set; }
        public DataType FieldDataType { get; set; }
    }
}

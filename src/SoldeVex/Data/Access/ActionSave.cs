/*
 * Save modes accepted by SaveTableData; Update is the only one.
 */
namespace SoldeVex.PriveBex.Data.Access
{
    public enum ActionSave
    {
        Update
    }
}

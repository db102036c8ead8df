/*
 * Comparison operators for WhereClause. Their value order must match SqliteDatabase.Operators, and
 * the two aliases reuse existing values.
 */
namespace SoldeVex.PriveBex.Data.Access
{
    public enum WhereClauseOperator
    {
        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Like,
        Not,
        LessEqualThan = LessThanOrEqual,
        GreaterEqualThan = GreaterThanOrEqual
    }
}

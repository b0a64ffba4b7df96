/*
 * Enums for database record retention, search order, table selection, comparison operators and
 * limit-reached behavior.
 */
using System.Data.SQLite;

namespace Ralrabex.UICore
{
    public enum RetentionPeriod { None, Day, Month, QuaterOfYear, HalfOfYear, Year, User = 10 }

    public enum SQLSearchOrder { ascending, descending }
    /// <summary>
    /// All is its own bit, 8, not Common|PrintOption|Result, which is 7.
    /// </summary>
    public enum SearchTable { None = 0b0000_0000, Common = 1, PrintOption = 1 << 1, Result = 1 << 2, All = 1 << 3 }
    public enum OperatorParameter { Equal, Above, Less, GreaterOrEqual, LessOrEqual }
    public enum LimitCountReachedBehavior { None, DeleteAll, Overwrite }
    public enum LimitSizeReachedBehavior { None, DeleteAll, Overwrite }

}

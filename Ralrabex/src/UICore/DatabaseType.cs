/*
 * Option sets for database search keys, deletion criteria and storage limitation kinds.
 */
namespace Ralrabex.UICore
{
    public enum DatabaseSearchOption
    {
        None, Index, Key, Date,
    }

    public enum DeleteParameter
    {
        None, Index, ByDate
    };

    public enum DatabaseLimitationType
    {
        None, FileSize, TimeLimited, ItemCount,
    }
}

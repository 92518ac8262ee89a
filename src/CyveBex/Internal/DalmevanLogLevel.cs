/*
 * Log levels in declared order: ERROR is 0, WARNING is 1 and DEBUG is 2.
 */
namespace CyveBex.Internal
{
    public enum DalmevanLogLevel
    {
        ERROR,
        WARNING,
        DEBUG
    }
}

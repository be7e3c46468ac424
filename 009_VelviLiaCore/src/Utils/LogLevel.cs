/*
 * Log severities; the numeric order does not follow verbosity, since Debug comes last.
 */
namespace VelviLia.Core.Utils
{
    public enum LogLevel
    {
        Information,
        Warning,
        Error,
        Critical,
        Debug,
    }
}

/*
 * Contract for logging an exception with an action ID, an application name and a severity
 * category, plus the current license.
 */
using System;

namespace BeamerApp.Core
{
    public enum ErrorType
    {
        /// <summary>
        /// Explicit values keep each category's number fixed even if members are reordered.
        /// </summary>
        Message = 0,
        Error = 1,
        Critical = 2,
        Warning = 3,
        HandledException = 4,
        UnHandledException = 5,

    }

    public interface IExceptionLogger
    {
        License License { get; set; }

        void Log(Exception exception, string actionID, string application, ErrorType errorType);
    }
}

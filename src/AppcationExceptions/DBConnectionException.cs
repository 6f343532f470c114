/*
 * Wraps a failure to reach the database under error code 1001, keeping the original exception as
 * its inner exception.
 */
using System;

namespace AppcationExceptions.ConnectionException
{
    public class DBConnectionException : CommonException
    {
        public const int ERROR_CODE = 1001;

        public DBConnectionException(Exception innerException)
            : base(ERROR_CODE, innerException)
        {
        }
    }
}

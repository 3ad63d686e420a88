/*
 * Wraps one exception so the updater can pass failures to its Exception event handlers; it is
 * read-only after construction.
 */
using System;

namespace UpdateLib
{
    public class ExceptionEventArgs : EventArgs
    {
        private readonly Exception exception;

        public ExceptionEventArgs( Exception exception )
        {
            this.exception = exception;
        }

        public Exception Exception
        {
            get
            {
                return exception;
            }
        }
    }
}

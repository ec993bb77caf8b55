/*
 * An exception holding a message and inner exception, whose stack trace is prefixed by a pooled
 * string and a blank line.
 */
using System;

internal sealed class WrappedException : Exception
{
    public override string StackTrace
    {
        get
        {
            return StringPool.GetString(-685622563) + Environment.NewLine + Environment.NewLine + base.StackTrace;
        }
    }

    public WrappedException(string message, Exception innerException) : base(message, innerException)
    {
    }

    public override string ToString()
    {
        // Unlike the base ToString, this leaves out the type name and the inner exception's
        // details.
        return this.Message + Environment.NewLine + Environment.NewLine + this.StackTrace;
    }
}

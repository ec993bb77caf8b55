/*
 * Creates handlers for one- or two-argument callbacks; the handler type is a generic parameter
 * constrained to IValueHandler or IDualArgCallback.
 */
using System;

internal interface IHandlerRegistry
{
    Handler RegisterHandler<Handler, CallBackArg>(Action<CallBackArg> callback) where Handler : IValueHandler<CallBackArg>;
    Handler RegisterHandler<Handler, CallBackArg1, CallBackArg2>(Action<CallBackArg1, CallBackArg2> callback) where Handler : IDualArgCallback<CallBackArg1, CallBackArg2>;
}

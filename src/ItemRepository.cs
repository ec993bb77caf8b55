/*
 * Creates a handler for a one-argument callback; handler types must have a parameterless
 * constructor.
 */
using System;

internal interface ItemRepository
{
    Handler RegisterHandler<Handler, CallBackArg>(Action<CallBackArg> callback) where Handler : IValueHandler<CallBackArg>, new();
}

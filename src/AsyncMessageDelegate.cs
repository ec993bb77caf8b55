/*
 * Callback signature, marshalled with the cdecl convention, that receives a numeric id and a
 * message string.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void AsyncMessageDelegate(uint id, string message);

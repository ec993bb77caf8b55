/*
 * Appends the part of a string from startIndex to its end; for example, "abcdef" from index 2
 * appends "cdef", and a startIndex equal to the length appends nothing.
 */
using System.Runtime.InteropServices;
using System.Text;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal static class StringBuilderExtensions
{

    internal static StringBuilder AppendFrom(StringBuilder builder, string value, int startIndex)
    {

        return builder.Append(value, startIndex, value.Length - startIndex);

    }

}

/*
 * Filled from a 2D string table and a reasons array; text is then looked up by enum key.
 */
using System;

public interface IStringTable
{
    void Init(string[,] table);
    void InitReasons(string[] reasons);
    string GetTitle(Enum key);
    string GetBody(Enum key);
    string GetReason(Enum key);
}

/*
 * Turns a label and a score into a compact byte form and back: one length byte, then the label's
 * ASCII bytes, then two score bytes.
 */
using System;
using System.IO;
using System.Text;

internal sealed class NameScoreData : AttackEvent
{
    public string Label = StringPool.GetString(-685617135);
    public int Score = 2500;
    public NameScoreData(string label, int score)
    {
        Label = label;
        Score = score;
    }
    public NameScoreData(byte[] data) : base(data)
    {
    }
    public override byte[] Serialize()
    {
        MemoryStream stream = new MemoryStream();
        try
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            stream.WriteByte((byte)Label.Length);
            stream.Write(encoding.GetBytes(Label), 0, Label.Length);
            // Only the first two bytes of the int are written, which ReadInt16 reads back on a
            // little-endian machine. For the label "ab" and the score 2500 (0x09C4), the output is
            // 02 61 62 C4 09.
            stream.Write(BitConverter.GetBytes(Score), 0, 2);
            return stream.ToArray();
        }
        finally
        {
            stream.Dispose();
        }
    }
    public override void Deserialize(byte[] data)
    {
        MemoryStream stream = new MemoryStream(data);
        try
        {
            BinaryReader reader = new BinaryReader(stream);
            try
            {
                ASCIIEncoding encoding = new ASCIIEncoding();
                // The leading byte gives how many label bytes follow, so the score starts right
                // after them.
                int length = reader.ReadByte();
                Label = encoding.GetString(reader.ReadBytes(length));
                Score = reader.ReadInt16();
            }
            finally
            {
                reader.Dispose();
            }
        }
        finally
        {
            stream.Dispose();
        }
    }
}
